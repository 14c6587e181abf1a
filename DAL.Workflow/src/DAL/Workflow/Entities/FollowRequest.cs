/*
 * Records HR's follow-up of a request for one employee: flags for what the employee still needs,
 * whether the follow-up is closed, and per-type detail rows. The vacation row holds a return date
 * and the resignation row a last working date. The filters of IFollowRequestRepo.GetAll match
 * these fields.
 */
using System;

namespace DAL.Workflow.Entities
{
    /// <summary>HR's follow-up of a vacation (type 11) or resignation (type 7): what the employee still needs.</summary>
    public class FollowRequest
    {
        public int FollowRequestCode { get; set; }
        public int RequestTypeCode { get; set; }
        public int EmployeeCode { get; set; }
        public bool SalaryAdvanceRequired { get; set; }
        public bool VisaRequired { get; set; }
        public bool AirTicketRequired { get; set; }
        public bool IsClosed { get; set; }

        public WfRequestType RequestTypeNavigation { get; set; }
        public FollowVacationRequest FollowVacationRequests { get; set; }
        public FollowResignationRequest FollowResignationRequests { get; set; }
    }

    public class FollowVacationRequest
    {
        /// <summary>
        /// Links back to its FollowRequest by FollowRequestCode; the header holds this row through
        /// a single navigation, not a list.
        /// </summary>
        public int FollowRequestCode { get; set; }
        public DateTime? ReturnDate { get; set; }
    }

    public class FollowResignationRequest
    {
        public int FollowRequestCode { get; set; }
        public DateTime? LastWorkingDate { get; set; }
    }
}
