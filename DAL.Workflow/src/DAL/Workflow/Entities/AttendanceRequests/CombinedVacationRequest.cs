using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>A vacation request: one or more lines of a vacation type over a span of days.</summary>
    public class CombinedVacationRequest
    {
        public int MasterRequestCode { get; set; }
        public bool AirTicketRequired { get; set; }
        public int? ReplacementEmployeeCode { get; set; }
        /// <summary>Set when the vacation was filed as a mission.</summary>
        public int? MissionPlaceId { get; set; }
        public List<CombinedVacationsRequestDetail> CombinedVacationsRequestDetails { get; set; } = new List<CombinedVacationsRequestDetail>();
    }

    public class CombinedVacationsRequestDetail
    {
        public int DetailId { get; set; }
        public int MasterRequestCode { get; set; }
        public int VacationTypeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }

    /// <summary>A vacation type and the days of it an employee is entitled to in a year.</summary>
    public class VacationType : Lookup
    {
        public int YearlyDays { get; set; }
        /// <summary>Taken by the hour rather than by the day.</summary>
        public bool IsByTime { get; set; }
    }

    /// <summary>The ERP's holiday list.</summary>
    public class Holiday : Lookup
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }

    /// <summary>The ERP's settings of vacation requests and of missions filed as vacations or permissions (one row).</summary>
    public class VacationConfig
    {
        public int Id { get; set; }
        public int MaxLines { get; set; }
        public bool ReplacementRequired { get; set; }
        public bool RejectionNotesRequired { get; set; }
        public int MissionVacationTypeId { get; set; }
        public int MissionPermissionKindId { get; set; }
        public int MissionPermissionTypeId { get; set; }
    }

    /// <summary>A branch of a client where employees work; the client's user signs their vacations.</summary>
    public class ClientBranch : Lookup
    {
        public int ClientUserCode { get; set; }
    }

    public class ClientBranchEmployee
    {
        public int EmployeeCode { get; set; }
        public int BranchId { get; set; }
    }

    /// <summary>Where an employee may be sent on a mission, and whether it is filed as a vacation (11) or a permission (2).</summary>
    public class MissionPlace : Lookup
    {
        public int RequestTypeId { get; set; }
        /// <summary>The position level the place is open to; none: every level.</summary>
        public int? PositionCode { get; set; }
    }
}
