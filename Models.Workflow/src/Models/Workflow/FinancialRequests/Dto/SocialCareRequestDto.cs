/*
 * Describes a social care request with one type and amount on the master request. The file also
 * holds the type lookup, the employee's yearly allowance and taken amount, and the validator for
 * the request details.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class SocialCareRequestDto
    {
        public int SocialCareTypeCode { get; set; }
        public decimal Amount { get; set; }
    }

    public class WfSocialCareRequestSaveDto : WfMasterRequestDto
    {
        public SocialCareRequestDto SocialCareRequestNavigations { get; set; }
    }

    public class SocialCareTypeDto : LookupDto { }

    /// <summary>An employee's social care of one type in a year: what the type allows and what the employee's other requests already take.</summary>
    public class SocialCareEmpDataDto
    {
        public int EmployeeCode { get; set; }
        public int SocialCareTypeCode { get; set; }
        public int Year { get; set; }
        public decimal YearlyAllowedAmount { get; set; }
        /// <summary>
        /// The validator does not compare a request's Amount with YearlyAllowedAmount less
        /// TakenAmount; e.g. 5000 allowed and 3000 taken leave 2000, which nothing in this file
        /// enforces.
        /// </summary>
        public decimal TakenAmount { get; set; }
    }

    public class SocialCareRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<SocialCareTypeDto> SocialCareTypes { get; set; }
    }

    public class SocialCareRequestValidator : AbstractValidator<SocialCareRequestDto>
    {
        public SocialCareRequestValidator()
        {
            RuleFor(p => p.SocialCareTypeCode).GreaterThan(0);
            RuleFor(p => p.Amount).GreaterThan(0);
        }
    }
}
