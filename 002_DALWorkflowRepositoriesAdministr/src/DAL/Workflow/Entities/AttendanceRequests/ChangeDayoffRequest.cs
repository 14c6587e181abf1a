using System;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>Moves one of the employee's weekly rest days to another date.</summary>
    public class ChangeDayoffRequest
    {
        public int MasterRequestCode { get; set; }
        public DateTime DayOffDate { get; set; }
        public DateTime NewDayOffDate { get; set; }
    }

    /// <summary>The ERP's weekly rest days of an employee (WeekDay as System.DayOfWeek: 0 Sunday .. 6 Saturday).</summary>
    public class WeeklyDayOff
    {
        public int EmployeeCode { get; set; }
        public int WeekDay { get; set; }
    }
}
