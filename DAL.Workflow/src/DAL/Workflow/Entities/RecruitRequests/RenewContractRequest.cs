using System;

namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>The renewal of the employee's contract for a span; once approved, HR documents the new contract.</summary>
    public class RenewContractRequest
    {
        public int MasterRequestCode { get; set; }
        public DateTime ContractStartDate { get; set; }
        public DateTime ContractEndDate { get; set; }
        public int RecommendationTypeCode { get; set; }
        public int? DocumentedBy { get; set; }
        public DateTime? DocumentDate { get; set; }
    }

    public class RecommendationType : Lookup { }
}
