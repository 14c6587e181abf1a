using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities
{
    /// <summary>The header every request type shares; its detail row hangs off one navigation per type.</summary>
    public class WfMasterRequest
    {
        public int MasterRequestCode { get; set; }
        public int RequestTypeCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime RequestDate { get; set; }
        public int RequestStatus { get; set; }
        public string Notes { get; set; }
        public bool IsFromMobile { get; set; }
        public int? ParentRequestCode { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public int? CancelledBy { get; set; }
        public DateTime? CancelDate { get; set; }

        public WfRequestType RequestTypeCodeNavigation { get; set; }
        public Employee EmployeeCodeNavigation { get; set; }
        public WfMasterRequest ParentRequestNavigation { get; set; }
        public List<WfMasterRequestsSignature> WfMasterRequestsSignatures { get; set; } = new List<WfMasterRequestsSignature>();
        public GeneralsRequest GeneralsRequestNavigations { get; set; }
        public EmployeeDelegationRequest EmployeeDelegationRequestNavigations { get; set; }
        public PermissionRequest PermissionRequestNavigations { get; set; }
        public FingerPrintRequest FingerPrintRequestNavigations { get; set; }
        public ChangeDayoffRequest ChangeDayoffRequestNavigations { get; set; }
        public CompensationRequestForADayOfRest CompensationRequestForADayOfRestNavigations { get; set; }
    }

    /// <summary>Status of a request and of a signature row (a row not reached yet has none).</summary>
    public static class WorkflowStatus
    {
        public const int Waiting = 1;
        public const int Approved = 2;
        public const int Rejected = 3;
        public const int Cancelled = 4;
    }
}
