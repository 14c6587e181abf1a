namespace DAL.Workflow.Entities
{
    /// <summary>The ERP's personal data of an employee that a change-of-data request may ask to change.</summary>
    public class EmployeeRequestData
    {
        public int EmployeeCode { get; set; }
        public string MobileNumber { get; set; }
        public string Address { get; set; }
        public int? HRStatusId { get; set; }
        public int ChildrenCount { get; set; }

        public HRStatus HRStatusNavigation { get; set; }
    }

    /// <summary>The personal statuses HR records for an employee (single, married ...).</summary>
    public class HRStatus : Lookup { }

    /// <summary>The ERP's vacation figures of an employee for a year: the balance brought in, the days earned over the year and those taken.</summary>
    public class EmployeeVacationBalance
    {
        public int EmployeeCode { get; set; }
        public int Year { get; set; }
        public decimal OpeningBalance { get; set; }
        public decimal YearlyEntitlement { get; set; }
        public decimal TakenDays { get; set; }
    }
}
