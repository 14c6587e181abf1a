/*
 * Describes a loan request, its signature records, the loan-type lookups and a validator. The
 * detailed loan type adds the salary multiple, installment cap and allowance flag that a form can
 * show.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class LoanRequestDto : WfMasterRequestDto
    {
        public long LoanRequestId { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public int LoanTypeCode { get; set; }
        public decimal Amount { get; set; }
        public int InstallmentsCount { get; set; }
        /// <summary>
        /// Optional; no rule checks the guarantor.
        /// </summary>
        public int? GuarantorEmployeeCode { get; set; }
    }

    public class LoanRequestSignatureDto : WfMasterRequestsSignatureDto { }

    public class LoanTypeDto : LookupDto { }

    public class LoanTypeWithCustomDetialsDto : LoanTypeDto
    {
        public decimal SalaryMultiple { get; set; }
        public int MaxInstallments { get; set; }
        public bool IncludesAllowances { get; set; }
    }

    public class LoanRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<LoanTypeDto> LoanTypes { get; set; }
    }

    public class LoanRequestValidator : AbstractValidator<LoanRequestDto>
    {
        public LoanRequestValidator()
        {
            RuleFor(p => p.LoanTypeCode).GreaterThan(0);
            RuleFor(p => p.Amount).GreaterThan(0);
            // All three must be above zero; InstallmentsCount is not compared with a type's
            // MaxInstallments here.
            RuleFor(p => p.InstallmentsCount).GreaterThan(0);
        }
    }
}
