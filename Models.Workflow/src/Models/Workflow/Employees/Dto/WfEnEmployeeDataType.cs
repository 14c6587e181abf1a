namespace Models.Workflow.Employees.Dto
{
    /// <summary>The kinds of recorded employee data a change-of-data request may ask HR to change.</summary>
    public enum WfEnEmployeeDataType
    {
        AddChild = 1,
        HRStatus = 2,
        MobileNumber = 3,
        Address = 4
    }
}
