namespace DAL.Workflow.Entities
{
    /// <summary>A step of the ERP's approval track for an employee, or for a whole section, and a request type.</summary>
    public class WfEmpTrack
    {
        public int TrackCode { get; set; }
        public int RequestTypeCode { get; set; }
        public int? EmployeeCode { get; set; }
        public int? SectionCode { get; set; }
        public int StepNumber { get; set; }
        public int SignerUserCode { get; set; }
        public bool IsOverloadBudget { get; set; }
    }
}
