namespace DAL.Workflow.Entities.FinancialRequests
{
    /// <summary>A request for financial help of a kind.</summary>
    public class SocialCareRequest
    {
        public int MasterRequestCode { get; set; }
        public int SocialCareTypeCode { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>A kind of social care and the amount of it an employee may receive in a year.</summary>
    public class SocialCareType : Lookup
    {
        public decimal YearlyAllowedAmount { get; set; }
    }

}
