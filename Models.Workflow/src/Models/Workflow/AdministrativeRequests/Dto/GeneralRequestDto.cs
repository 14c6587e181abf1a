/*
 * A general request's detail, its type lookup, the filing form listing the types, and the rules a
 * filed detail must pass.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class GeneralRequestDto
    {
        public int MasterRequestCode { get; set; }
        public int GeneralRequestTypeCode { get; set; }
        public string GeneralRequestTypeName { get; set; }
        public string RequestDetails { get; set; }
    }

    public class GeneralTypeDto : LookupDto { }

    public class GeneralRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<GeneralTypeDto> GeneralTypes { get; set; }
    }

    public class GeneralRequestValidator : AbstractValidator<GeneralRequestDto>
    {
        public GeneralRequestValidator()
        {
            // Greater than 0 rejects the int default of 0, so a detail with no type chosen fails.
            RuleFor(p => p.GeneralRequestTypeCode).GreaterThan(0);
            // FluentValidation's NotEmpty fails for null, empty or whitespace-only text.
            RuleFor(p => p.RequestDetails).NotEmpty();
        }
    }
}
