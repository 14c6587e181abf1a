namespace DAL.Workflow.Entities
{
    /// <summary>A payroll month the ERP has closed.</summary>
    public class PayrollClosing
    {
        public int Year { get; set; }
        public int Month { get; set; }
    }

    /// <summary>A caption the app shows, kept in the ERP.</summary>
    public class LabelsName : Lookup { }
}
