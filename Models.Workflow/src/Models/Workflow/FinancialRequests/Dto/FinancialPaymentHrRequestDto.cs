/*
 * Describes an HR financial payment request and its save and grid variants, which add nothing to
 * it.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    /// <summary>A financial payment request filed by HR, one detail line per employee.</summary>
    public class FinancialPaymentHrRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Here MasterRequestCode is assigned without a cast, unlike the long aliases in other
        /// request types.
        /// </summary>
        public int FinancialPaymentHrRequestId { get => MasterRequestCode; set => MasterRequestCode = value; }
        public List<FinancialPaymentHrRequestDetailDto> FinancialPaymentHrRequestDetailNavigations { get; set; }
    }

    public class WfFinancialPaymentHrRequestSaveDto : FinancialPaymentHrRequestDto { }

    public class FinancialPaymentHrRequestOutPutGridDto : FinancialPaymentHrRequestDto { }

    public class FinancialPaymentHrRequestAllCommonDto : RequestsAllCommonDto { }

    public class FinancialPaymentHrRequestValidator : AbstractValidator<FinancialPaymentHrRequestDto>
    {
        public FinancialPaymentHrRequestValidator()
        {
            // Requires only at least one detail line; the lines themselves are not passed to the
            // detail validator here.
            RuleFor(p => p.FinancialPaymentHrRequestDetailNavigations).NotEmpty();
        }
    }
}
