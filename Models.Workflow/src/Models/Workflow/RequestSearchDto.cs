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
        public int? SrchMainType { get; set; }
        /// <summary>Only requests the department (first step) approved.</summary>
        public bool? DeptAccepted { get; set; }
        /// <summary>Only requests approved to the end.</summary>
        public bool? HRAccepted { get; set; }
        /// <summary>1: only vacations that need an air ticket.</summary>
        public int? SrchAirTicketRequired { get; set; }
        public PagingRequest PagingRequest { get; set; }
    }
}
