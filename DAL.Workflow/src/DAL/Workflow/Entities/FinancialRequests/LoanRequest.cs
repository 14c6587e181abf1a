namespace DAL.Workflow.Entities.FinancialRequests
{
    /// <summary>A loan of an amount repaid in installments, possibly backed by a guarantor.</summary>
    public class LoanRequest
    {
        public int MasterRequestCode { get; set; }
        public int LoanTypeCode { get; set; }
        public decimal Amount { get; set; }
        public int InstallmentsCount { get; set; }
        public int? GuarantorEmployeeCode { get; set; }
    }

    /// <summary>What a loan of this type allows: up to a multiple of the salary (basic, or with allowances) in up to so many installments.</summary>
    public class LoanType : Lookup
    {
        public decimal SalaryMultiple { get; set; }
        public int MaxInstallments { get; set; }
        public bool IncludesAllowances { get; set; }
    }
}
