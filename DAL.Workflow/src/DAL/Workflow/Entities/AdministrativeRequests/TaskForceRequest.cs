/*
 * Records a task and its date range under a master request; each assigned employee is a child row
 * repeating that master request code.
 */
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>Employees assigned to a task from one date to another.</summary>
    public class TaskForceRequest
    {
        public int MasterRequestCode { get; set; }
        public string TaskDescription { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Starts as an empty list, not null, so employees can be added at once.
        /// </summary>
        public List<TaskForceRequestEmployee> Employees { get; set; } = new List<TaskForceRequestEmployee>();
    }

    public class TaskForceRequestEmployee
    {
        /// <summary>
        /// Each row has its own key, since one request lists several employees.
        /// </summary>
        public int TaskForceRequestEmployeeId { get; set; }
        public int MasterRequestCode { get; set; }
        public int EmployeeCode { get; set; }
    }
}
