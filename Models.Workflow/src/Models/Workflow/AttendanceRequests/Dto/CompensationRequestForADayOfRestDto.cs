/*
 * Describes a request for compensation for working a rest day, its signature records, the
 * allowance-type lookup its form uses, and the validator for the request.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CompensationRequestForADayOfRestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Same alias pattern: the id is the inherited MasterRequestCode, cast to int when set.
        /// </summary>
        public long CompensationRequestForADayOfRestId { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public DateTime DayOfRestDate { get; set; }
        public int AllowanceTypeId { get; set; }
    }

    public class CompensationRequestForADayOfRestSignatureDto : WfMasterRequestsSignatureDto { }

    /// <summary>A final signature step, with the request it belongs to.</summary>
    public class CompensationRequestFinalDayRestSignatureDto : WfMasterRequestsSignatureDto
    {
        public CompensationRequestForADayOfRestDto Request { get; set; }
    }

    public class AllowanceTypeDto : LookupDto { }

    public class CompensationRequestForADayOfRestAllCommonDto : RequestsAllCommonDto
    {
        public List<AllowanceTypeDto> AllowanceTypes { get; set; }
    }

    public class CompensationRequestForADayOfRestValidator : AbstractValidator<CompensationRequestForADayOfRestDto>
    {
        public CompensationRequestForADayOfRestValidator()
        {
            RuleFor(p => p.DayOfRestDate).NotEmpty();
            // An unset AllowanceTypeId of 0 fails GreaterThan(0), as does any negative value.
            RuleFor(p => p.AllowanceTypeId).GreaterThan(0);
        }
    }
}
