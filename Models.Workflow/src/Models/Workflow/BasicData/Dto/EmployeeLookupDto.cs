namespace Models.Workflow.BasicData.Dto
{
    public class EmployeeLookupDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
    }
}
