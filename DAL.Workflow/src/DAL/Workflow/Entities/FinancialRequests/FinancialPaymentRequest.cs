namespace DAL.Workflow.Entities.FinancialRequests
{
    /// <summary>A payment asked for in a financial payment request: to the employee, or to the employee's foundation.</summary>
    public class FinancialPaymentRequestItem
    {
        public int FinancialPaymentRequestItemId { get; set; }
        public int MasterRequestCode { get; set; }
        public decimal Amount { get; set; }
        public string Reason { get; set; }
        public bool IsToFoundation { get; set; }
    }

    /// <summary>One employee's payment in an HR financial payment request.</summary>
    public class FinancialPaymentHrRequestDetail
    {
        public int FinancialPaymentHrRequestDetailId { get; set; }
        public int MasterRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public decimal Amount { get; set; }
        public string Reason { get; set; }
    }

    /// <summary>A body payments may go to.</summary>
    public class Foundation : Lookup { }

    /// <summary>The foundation an employee belongs to.</summary>
    public class EmployeeFoundation
    {
        public int EmployeeCode { get; set; }
        public int FoundationId { get; set; }

        public Foundation FoundationNavigation { get; set; }
    }
}
