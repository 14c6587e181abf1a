using System;

namespace DAL.Workflow.Entities
{
    /// <summary>A raw attendance punch of an employee (check-in or check-out); a day's attendance is computed from these.</summary>
    public class TimeCheckPure
    {
        public int TimeCheckPureId { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime CheckDate { get; set; }
        public TimeSpan CheckTime { get; set; }
        public int CheckType { get; set; }
    }
}
