/*
 * Describes a request to record a missed fingerprint: the date, time and in/out check type, with
 * the validator that bounds them.
 */
using FluentValidation;
using System;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class FingerPrintRequestDto : WfMasterRequestDto
    {
        public long FingerPrintRequestId { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public DateTime FingerPrintDate { get; set; }
        public TimeSpan FingerPrintTime { get; set; }
        /// <summary>1 in, 2 out.</summary>
        public int CheckType { get; set; }
    }

    public class FingerPrintRequestSignatureDto : WfMasterRequestsSignatureDto { }

    public class FingerPrintRequestAllCommonDto : RequestsAllCommonDto { }

    public class FingerPrintRequestValidator : AbstractValidator<FingerPrintRequestDto>
    {
        public FingerPrintRequestValidator()
        {
            RuleFor(p => p.FingerPrintDate).NotEmpty();
            // NotEmpty fails for TimeSpan.Zero, so a punch at exactly midnight is rejected along
            // with an unset time.
            RuleFor(p => p.FingerPrintTime).NotEmpty();
            // Only 1 and 2 pass; 0 from an unset field, or 3, fails.
            RuleFor(p => p.CheckType).InclusiveBetween(1, 2);
        }
    }
}
