namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>Asks that the employee may punch from a finger area.</summary>
    public class FingerAreaEmployeeRequest
    {
        public int MasterRequestCode { get; set; }
        public int FingerAreaId { get; set; }

        public FingerArea FingerAreaNavigation { get; set; }
    }
}
