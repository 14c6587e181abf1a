using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    /// <summary>A mission: filed as a vacation (request type 11) over days, else as a permission over hours of FromDate.</summary>
    public class MissionRequestDto : WfMasterRequestDto
    {
        public long? MissionRequestId { get => MasterRequestCode == 0 ? null : MasterRequestCode; set => MasterRequestCode = (int)(value ?? 0); }
        public int RequestTypeId { get => RequestTypeCode; set => RequestTypeCode = value; }
        public int MissionPlaceId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public TimeSpan FromTime { get; set; }
        public TimeSpan ToTime { get; set; }
    }

    public class MissionPlaceDto : LookupDto
    {
        public int RequestTypeId { get; set; }
    }

    /// <summary>The mission places open to an employee that are filed as one request type.</summary>
    public class MissionPlaceRequestTypeDto
    {
        public int RequestTypeId { get; set; }
        public List<MissionPlaceDto> MissionPlaces { get; set; }
    }

    public class MissionRequestValidator : AbstractValidator<MissionRequestDto>
    {
        public MissionRequestValidator()
        {
            RuleFor(p => p.MissionPlaceId).GreaterThan(0);
            RuleFor(p => p.FromDate).NotEmpty();
        }
    }
}
