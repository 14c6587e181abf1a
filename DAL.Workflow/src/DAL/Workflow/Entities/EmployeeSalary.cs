namespace DAL.Workflow.Entities
{
    /// <summary>The ERP's current monthly salary of an employee.</summary>
    public class EmployeeSalary
    {
        public int EmployeeCode { get; set; }
        public double BasicSalary { get; set; }
        public double Allowances { get; set; }
    }
}
