using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>Hours of work beyond the shift on a date, possibly ending the next day, charged to a cost center.</summary>
    public class OverTimeRequest
    {
        public int MasterRequestCode { get; set; }
        public DateTime OverTimeDate { get; set; }
        public TimeSpan TimeFrom { get; set; }
        public TimeSpan TimeTo { get; set; }
        public bool IsNextDay { get; set; }
        public double HourCount { get; set; }
        public int OvertimeTypeId { get; set; }
        public int CostCenterId { get; set; }
        public int? OvertimeDependOnTypeId { get; set; }
        /// <summary>The hours actually worked, as the last final signature confirmed them.</summary>
        public double? ActualHours { get; set; }

        public OvertimeType OvertimeTypeNavigation { get; set; }
        public CostCenter CostCenterNavigation { get; set; }
        public List<OverTimeRequestFinalSignature> FinalSignatures { get; set; } = new List<OverTimeRequestFinalSignature>();
    }

    /// <summary>A step of the confirmation, after approval, of the hours actually worked.</summary>
    public class OverTimeRequestFinalSignature : SignatureStep
    {
        public double? ActualHours { get; set; }
    }

    /// <summary>Workday, rest day or holiday overtime (rows fixed in the model: <see cref="OvertimeTypeCodes"/>).</summary>
    public class OvertimeType : Lookup { }

    public static class OvertimeTypeCodes
    {
        public const int Workday = 1;
        public const int RestDay = 2;
        public const int Holiday = 3;
    }

    public class CostCenter : Lookup { }

    public class OvertimeDependOnType : Lookup { }

    /// <summary>A weekly rest day of an employee, or of everybody when the row names no employee.</summary>
    public class WeeklyRestDay
    {
        public int Id { get; set; }
        public int? EmployeeCode { get; set; }
        public DayOfWeek Day { get; set; }
    }

    /// <summary>The ERP's overtime setting: past these hours a request takes the track's over-budget steps.</summary>
    public class OverTimeSetting
    {
        public int Id { get; set; }
        public double ChangeTrackHours { get; set; }
    }
}
