using System;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>The day an employee resumed work after a vacation (the vacation request is the master's parent request).</summary>
    public class BackToWorkRequest
    {
        public int MasterRequestCode { get; set; }
        public DateTime BackToWorkDate { get; set; }
    }
}
