using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    /// <summary>Pay or a day off for working on a rest day; once approved and the day worked, it takes its final signatures.</summary>
    public class CompensationRequestForADayOfRest
    {
        public int MasterRequestCode { get; set; }
        public DateTime DayOfRestDate { get; set; }
        public int AllowanceTypeId { get; set; }
        public List<CompensationRequestFinalSignature> FinalSignatures { get; set; } = new List<CompensationRequestFinalSignature>();
    }

    /// <summary>A step of the final signatures, which confirm that the day of rest was worked.</summary>
    public class CompensationRequestFinalSignature : SignatureStep { }

    /// <summary>A form of compensation; each applies either to rest days or to workdays.</summary>
    public class AllowanceType : Lookup
    {
        public bool ForRestDay { get; set; }
    }
}
