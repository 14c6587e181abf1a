/*
 * A resignation request built on the shared master request DTO, its grid and signature shapes, the
 * disclaimer signature, the reason lookup, a filing form that also carries the vacation balance,
 * and the rules a filed request must pass.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ResignationRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Alias of MasterRequestCode: both are int, so no cast is needed either way.
        /// </summary>
        public int ResignationRequestCode { get => MasterRequestCode; set => MasterRequestCode = value; }
        public DateTime LastWorkingDate { get; set; }
        public int ResignationReasonId { get; set; }
        public string ResignationReasonName { get; set; }
    }

    /// <summary>
    /// This grid shape and the one below add nothing to the request DTO.
    /// </summary>
    public class ResignationRequestGridDto : ResignationRequestDto { }

    public class ResignationRequestSignatureGridDto : ResignationRequestDto { }

    public class ResignationRequestSignatureDto : WfMasterRequestsSignatureDto { }

    /// <summary>A clearance signature of the disclaimer request that an approved resignation started.</summary>
    public class DisclaimerSignatureDto : WfMasterRequestsSignatureDto { }

    public class ResignationReasonDto : LookupDto { }

    public class ResignationRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<ResignationReasonDto> ResignationReasons { get; set; }
        /// <summary>
        /// The employee's vacation balance, shown on the filing form beside the reasons.
        /// </summary>
        public decimal VacationBalance { get; set; }
    }

    public class ResignationRequestValidator : AbstractValidator<ResignationRequestDto>
    {
        public ResignationRequestValidator()
        {
            RuleFor(p => p.LastWorkingDate).NotEmpty();
            // Rejects 0, the int default, so a request with no reason chosen fails, as does a
            // LastWorkingDate left at default(DateTime).
            RuleFor(p => p.ResignationReasonId).GreaterThan(0);
        }
    }
}
