/*
 * Describes a contract renewal with its dates and recommendation type attached to the master
 * request, plus the recommendation-type lookup.
 */
using System;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class RenewContractRequestDto
    {
        public DateTime ContractStartDate { get; set; }
        public DateTime ContractEndDate { get; set; }
        public int RecommendationTypeCode { get; set; }
        public int? DocumentedBy { get; set; }
        /// <summary>
        /// No validator is declared in this file, so nothing here checks that ContractEndDate
        /// follows ContractStartDate; the documenting fields are optional.
        /// </summary>
        public DateTime? DocumentDate { get; set; }
    }

    public class WfRenewContractRequestSaveDto : WfMasterRequestDto
    {
        public RenewContractRequestDto RenewContractRequestNavigations { get; set; }
    }

    public class RecommendationTypeDto : LookupDto { }

    public class RenewContractRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<RecommendationTypeDto> RecommendationTypes { get; set; }
    }
}
