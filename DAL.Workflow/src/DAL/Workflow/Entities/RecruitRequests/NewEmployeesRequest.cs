namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>A request to hire a number of people for a position in a section.</summary>
    public class NewEmployeesRequest
    {
        public int MasterRequestCode { get; set; }
        public int SectionCode { get; set; }
        public int PositionCode { get; set; }
        public int NumberOfEmployees { get; set; }
    }

    /// <summary>A request to create a position in a section.</summary>
    public class NewJobRequest
    {
        public int MasterRequestCode { get; set; }
        public int SectionCode { get; set; }
        public string PositionName { get; set; }
    }
}
