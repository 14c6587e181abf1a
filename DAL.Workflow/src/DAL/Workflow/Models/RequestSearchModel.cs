/*
 * Search filters read by MasterRequestRepo: SrchUserId is a plain int, and every other field is
 * nullable, with null meaning that filter is left unset.
 */
using System;

namespace DAL.Workflow.Models
{
    public class RequestSearchModel
    {
        public int SrchUserId { get; set; }
        public int? SrchEmployeeId { get; set; }
        public int? SrchRequestType { get; set; }
        public int? SrchStatus { get; set; }
        public DateTime? SrchFromDate { get; set; }
        public DateTime? SrchToDate { get; set; }
    }
}
