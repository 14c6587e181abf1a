namespace DAL.Workflow.Entities
{
    public class WfRequestType
    {
        public int RequestTypeCode { get; set; }
        public string RequestTypeNameAr { get; set; }
        public string RequestTypeNameEn { get; set; }
    }

    /// <summary>The request type codes that the code itself refers to (rows seeded in WorkflowContext).</summary>
    public static class RequestTypes
    {
        public const int GeneralRequest = 1;
        public const int PermissionRequest = 2;
        public const int FingerPrintRequest = 3;
        public const int CompensationDayOfRestRequest = 27;
        public const int ChangeDayOffRequest = 35;
    }
}
