using System;

namespace DAL.Workflow.Models
{
    /// <summary>A raw check-in or check-out punch, with its employee.</summary>
    public class TimeCheckPureModel
    {
        public int TimeCheckPureId { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime CheckDate { get; set; }
        public TimeSpan CheckTime { get; set; }
        public int CheckType { get; set; }
    }
}
