/*
 * Shapes a bonuses request as a list of per-employee bonus lines attached to the master request,
 * with the bonus-type lookup and a validator for a single line.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    /// <summary>One employee's proposed bonus.</summary>
    public class BonusesRequestDto
    {
        public int EmployeeCode { get; set; }
        public int BonusTypeCode { get; set; }
        public decimal Amount { get; set; }
    }

    public class WfBonusesRequestSaveDto : WfMasterRequestDto
    {
        /// <summary>
        /// The validator in this file checks single lines, not this list, so it does not reject an
        /// empty or null list.
        /// </summary>
        public List<BonusesRequestDto> BonusesRequestNavigations { get; set; }
    }

    public class BonusesRequestGridDto : WfBonusesRequestSaveDto { }

    public class BonusTypeDto : LookupDto { }

    public class BonusesRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<BonusTypeDto> BonusTypes { get; set; }
    }

    public class BonusesRequestValidator : AbstractValidator<BonusesRequestDto>
    {
        public BonusesRequestValidator()
        {
            RuleFor(p => p.EmployeeCode).GreaterThan(0);
            RuleFor(p => p.BonusTypeCode).GreaterThan(0);
            RuleFor(p => p.Amount).GreaterThan(0);
        }
    }
}
