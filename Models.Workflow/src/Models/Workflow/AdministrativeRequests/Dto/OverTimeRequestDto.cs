/*
 * An overtime request and the shapes built on it: signature and final-signature DTOs, the details
 * shown with final signatures, the lookups for type, cost center and OvertimeDependOnType, and the
 * rules a filed request must pass. The request carries the span as two times of day plus
 * IsNextDay.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class OverTimeRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Reads MasterRequestCode widened to long; writing narrows the value back with an int
        /// cast.
        /// </summary>
        public long OverTimeRequestId { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public DateTime OverTimeDate { get; set; }
        public TimeSpan TimeFrom { get; set; }
        public TimeSpan TimeTo { get; set; }
        /// <summary>
        /// Set when the span ends on the day after OverTimeDate, such as 22:00 to 02:00.
        /// </summary>
        public bool IsNextDay { get; set; }
        public double HourCount { get; set; }
        public int OvertimeTypeId { get; set; }
        public string OvertimeTypeName { get; set; }
        public int CostCenterId { get; set; }
        public string CostCenterName { get; set; }
        public int? OvertimeDependOnTypeId { get; set; }
        public double? ActualHours { get; set; }
    }

    public class OverTimeRequestSignatureGridDto : OverTimeRequestDto { }

    public class OverTimeRequestSignatureDto : WfMasterRequestsSignatureDto { }

    /// <summary>
    /// A final signature carries ActualHours of its own beside the usual signature fields.
    /// </summary>
    public class OverTimeRequestFinalSignatureDto : WfMasterRequestsSignatureDto
    {
        public double? ActualHours { get; set; }
    }

    /// <summary>An overtime request with its final signatures.</summary>
    public class OverTimeFinalSigDetailsDto : OverTimeRequestDto
    {
        public List<OverTimeRequestFinalSignatureDto> FinalSignatures { get; set; }
    }

    /// <summary>The overtime type of a date and span, and the hours of the span.</summary>
    public class OvertimeTypeDto : LookupDto
    {
        /// <summary>
        /// HourCount holds the hours of the date and span the type was looked up for.
        /// </summary>
        public double HourCount { get; set; }
    }

    public class CostCenterDto : LookupDto { }

    public class OvertimeDependOnTypeDto : LookupDto { }

    public class OverTimeRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<CostCenterDto> CostCenters { get; set; }
        public List<OvertimeDependOnTypeDto> OvertimeDependOnTypes { get; set; }
    }

    public class OverTimeRequestValidator : AbstractValidator<OverTimeRequestDto>
    {
        public OverTimeRequestValidator()
        {
            RuleFor(p => p.OverTimeDate).NotEmpty();
            RuleFor(p => p.CostCenterId).GreaterThan(0);
            // Only for a same-day span: 18:00 to 22:00 passes, 22:00 to 02:00 fails unless
            // IsNextDay is set, and with IsNextDay set the two times are not compared at all.
            RuleFor(p => p.TimeTo).GreaterThan(p => p.TimeFrom).When(p => !p.IsNextDay);
        }
    }
}
