namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>The move of the employee from one section to another, possibly into another position.</summary>
    public class TransferRequest
    {
        public int MasterRequestCode { get; set; }
        public int FromSectionCode { get; set; }
        public int ToSectionCode { get; set; }
        public int? ToPositionCode { get; set; }
    }
}
