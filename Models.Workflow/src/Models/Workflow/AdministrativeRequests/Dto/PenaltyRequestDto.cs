/*
 * A penalty request built on the shared master request DTO, its grid and signature shapes, the
 * penalty type lookup and filing form, and the rules a filed request must pass.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class PenaltyRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Reads MasterRequestCode widened to long; writing narrows the value back with an int
        /// cast.
        /// </summary>
        public long PenaltyRequestCode { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public int PenaltyTypeId { get; set; }
        public string PenaltyTypeName { get; set; }
        public DateTime ViolationDate { get; set; }
        public byte Period { get; set; }
        public short Year { get; set; }
        public string Reason { get; set; }
    }

    public class PenaltyRequestSignatureGridDto : PenaltyRequestDto { }

    public class PenaltyRequestSignatureDto : WfMasterRequestsSignatureDto
    {
        public bool IsMobile { get; set; }
    }

    public class PenaltyTypeDto : LookupDto { }

    public class PenaltyRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<PenaltyTypeDto> PenaltyTypes { get; set; }
    }

    public class PenaltyRequestValidator : AbstractValidator<PenaltyRequestDto>
    {
        public PenaltyRequestValidator()
        {
            RuleFor(p => p.PenaltyTypeId).GreaterThan(0);
            RuleFor(p => p.ViolationDate).NotEmpty();
            // Period is cast to int so the int bounds apply; 0 and 13 fail, 1 through 12 pass.
            RuleFor(p => (int)p.Period).InclusiveBetween(1, 12);
            // Year is cast to int to compare with 0, so the short default of 0 fails.
            RuleFor(p => (int)p.Year).GreaterThan(0);
        }
    }
}
