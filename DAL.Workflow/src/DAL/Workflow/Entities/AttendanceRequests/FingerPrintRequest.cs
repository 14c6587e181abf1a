using System;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>A punch the employee missed, to be recorded once the request is approved.</summary>
    public class FingerPrintRequest
    {
        public int MasterRequestCode { get; set; }
        public DateTime FingerPrintDate { get; set; }
        public TimeSpan FingerPrintTime { get; set; }
        /// <summary>1 in, 2 out, as in TimeCheckPure.CheckType.</summary>
        public int CheckType { get; set; }
    }
}
