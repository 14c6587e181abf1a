using System;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>Leave for a time span on one day.</summary>
    public class PermissionRequest
    {
        public int MasterRequestCode { get; set; }
        public DateTime PermissionDate { get; set; }
        public TimeSpan FromTime { get; set; }
        public TimeSpan ToTime { get; set; }
        public int TimePermissionsKindId { get; set; }
        public int TimePermissionsTypeId { get; set; }
        public int? InsteadOFTimeSignId { get; set; }
        public int? PartShiftId { get; set; }
        /// <summary>Set when the permission was filed as a mission.</summary>
        public int? MissionPlaceId { get; set; }
    }

    public class TimePermissionsKind : Lookup { }

    /// <summary>A type of permission and the minutes of it an employee may take in a month.</summary>
    public class TimePermissionsType : Lookup
    {
        public int MonthlyAllowedMinutes { get; set; }
    }

    public class InsteadOFTimeSign : Lookup { }

    public class PartShift : Lookup { }
}
