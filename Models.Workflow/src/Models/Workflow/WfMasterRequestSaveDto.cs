using System;

namespace Models.Workflow
{
    /// <summary>The header fields every request type's save DTO shares.</summary>
    public class WfMasterRequestSaveDto : AuditDto
    {
        public int MasterRequestCode { get; set; }
        public int EmployeeCode { get; set; }
        public DateTime RequestDate { get; set; }
        public string Notes { get; set; }
        public bool IsFromMobile { get; set; }
        public int? ParentRequestCode { get; set; }
    }
}
