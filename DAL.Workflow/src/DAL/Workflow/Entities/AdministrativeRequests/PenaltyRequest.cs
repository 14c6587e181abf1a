using System;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>A penalty proposed for the request's employee, charged to a payroll period of a year.</summary>
    public class PenaltyRequest
    {
        public int MasterRequestCode { get; set; }
        public int PenaltyTypeId { get; set; }
        public DateTime ViolationDate { get; set; }
        public byte Period { get; set; }
        public short Year { get; set; }
        public string Reason { get; set; }

        public PenaltyType PenaltyTypeNavigation { get; set; }
    }

    public class PenaltyType : Lookup
    {
        /// <summary>Whether an approved penalty of this type counts against the employee's promotion.</summary>
        public bool AffectsPromotion { get; set; }
    }
}
