/*
 * Describes a time permission request on one date between two times, the lookup lists its form
 * offers, and the validator. The signature grid type reuses every request field unchanged, while
 * the signature record type comes from the shared signature base.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class PermissionRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Alias of the inherited MasterRequestCode, cast to int on write.
        /// </summary>
        public long PermissionRequestId { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public DateTime PermissionDate { get; set; }
        public TimeSpan FromTime { get; set; }
        public TimeSpan ToTime { get; set; }
        public int TimePermissionsKindId { get; set; }
        public int TimePermissionsTypeId { get; set; }
        /// <summary>
        /// The nullable ids are optional and have no rule in the validator.
        /// </summary>
        public int? InsteadOFTimeSignId { get; set; }
        public int? PartShiftId { get; set; }
        public int? MissionPlaceId { get; set; }
    }

    public class PermissionRequestSignatureGridDto : PermissionRequestDto { }

    public class PermissionRequestSignatureDto : WfMasterRequestsSignatureDto { }

    public class TimePermissionsKindDto : LookupDto { }

    public class TimePermissionsTypeDto : LookupDto { }

    public class InsteadOFTimeSignDto : LookupDto { }

    public class PartShiftDto : LookupDto { }

    public class PermissionRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<TimePermissionsKindDto> TimePermissionsKinds { get; set; }
        public List<TimePermissionsTypeDto> TimePermissionsTypes { get; set; }
        public List<InsteadOFTimeSignDto> InsteadOFTimeSigns { get; set; }
        public List<PartShiftDto> PartShifts { get; set; }
    }

    public class PermissionRequestValidator : AbstractValidator<PermissionRequestDto>
    {
        public PermissionRequestValidator()
        {
            RuleFor(p => p.PermissionDate).NotEmpty();
            RuleFor(p => p.TimePermissionsKindId).GreaterThan(0);
            RuleFor(p => p.TimePermissionsTypeId).GreaterThan(0);
            // Strictly greater, so 09:00 to 09:00 fails and 09:00 to 10:30 passes. Both times
            // belong to the one PermissionDate, so a span across midnight cannot pass.
            RuleFor(p => p.ToTime).GreaterThan(p => p.FromTime);
        }
    }
}
