/*
 * Holds the rows of a bonuses request, one per employee; rows share a MasterRequestCode, so the
 * master request keeps them as a list.
 */
namespace DAL.Workflow.Entities.FinancialRequests
{
    /// <summary>One employee's proposed bonus in a bonuses request.</summary>
    public class BonusesRequest
    {
        public int BonusesRequestId { get; set; }
        public int MasterRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public int BonusTypeCode { get; set; }
        public decimal Amount { get; set; }
    }

    public class BonusType : Lookup { }
}
