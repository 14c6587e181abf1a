namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>A change of one kind of the employee's recorded data (EmployeeRequestData) that HR is asked to make.</summary>
    public class ChangeEmployeeDataRequest
    {
        public int MasterRequestCode { get; set; }
        public int EmployeeDataType { get; set; }
        public string NewValue { get; set; }
        public int? HRStatusId { get; set; }
    }
}
