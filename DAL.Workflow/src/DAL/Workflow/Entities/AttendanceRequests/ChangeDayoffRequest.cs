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
}
