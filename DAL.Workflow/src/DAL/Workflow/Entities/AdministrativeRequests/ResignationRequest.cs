using System;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>An employee's resignation; once approved, a disclaimer request (type 34) child of it carries the clearance signatures.</summary>
    public class ResignationRequest
    {
        public int MasterRequestCode { get; set; }
        public DateTime LastWorkingDate { get; set; }
        public int ResignationReasonId { get; set; }

        public ResignationReason ResignationReasonNavigation { get; set; }
    }

    public class ResignationReason : Lookup { }
}
