/*
 * Describes a financial payment request as a list of payment lines on the master request, output
 * and grid types that inherit it unchanged, an employee summary for the form, and a validator for
 * one line.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    /// <summary>One payment of a financial payment request.</summary>
    public class FinancialPaymentRequestDto
    {
        public int FinancialPaymentRequestItemId { get; set; }
        public decimal Amount { get; set; }
        public string Reason { get; set; }
        public bool IsToFoundation { get; set; }
    }

    public class WfFinancialPaymentRequestSaveDto : WfMasterRequestDto
    {
        /// <summary>
        /// Int alias of the inherited MasterRequestCode; both names always hold the same code.
        /// </summary>
        public int FinancialPaymentRequestId { get => MasterRequestCode; set => MasterRequestCode = value; }
        public List<FinancialPaymentRequestDto> FinancialPaymentRequestNavigations { get; set; }
    }

    public class WfFinancialPaymentRequestOutPutDto : WfFinancialPaymentRequestSaveDto { }

    public class WfFinancialPaymentRequestOutPutGridDto : WfFinancialPaymentRequestOutPutDto { }

    public class FinancialPaymentEmployeeInfoDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string SectionName { get; set; }
        public string PositionName { get; set; }
        public string FoundationName { get; set; }
    }

    public class FinancialPaymentRequestAllCommonDto : RequestsAllCommonDto { }

    /// <summary>
    /// Validates one payment line only; nothing in this file requires the list to be non-empty, and
    /// IsToFoundation has no rule.
    /// </summary>
    public class FinancialPaymentRequestValidator : AbstractValidator<FinancialPaymentRequestDto>
    {
        public FinancialPaymentRequestValidator()
        {
            RuleFor(p => p.Amount).GreaterThan(0);
            RuleFor(p => p.Reason).NotEmpty();
        }
    }
}
