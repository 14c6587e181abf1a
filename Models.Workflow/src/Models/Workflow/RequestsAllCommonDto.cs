namespace Models.Workflow
{
    /// <summary>The defaults of a request form for the signed-in user; each type's form adds its lookup lists.</summary>
    public class RequestsAllCommonDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
    }
}
