using DALTATO.ExtensionMethods.Paging;
using System;

namespace Models.Workflow
{
    public class RequestSearchDto
    {
        public int SrchUserId { get; set; }
        public bool IsMobile { get; set; }
        public int? SrchEmployeeId { get; set; }
        public int? SrchRequestType { get; set; }
        public int? SrchStatus { get; set; }
        public DateTime? SrchFromDate { get; set; }
        public DateTime? SrchToDate { get; set; }
        public PagingRequest PagingRequest { get; set; }
    }
}
