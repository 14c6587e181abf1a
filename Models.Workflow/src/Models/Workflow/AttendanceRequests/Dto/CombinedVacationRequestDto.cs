/*
 * Shapes a vacation request that combines several dated lines of different vacation types, plus
 * the lookup lists, balances and configuration its form and signature steps read. The request
 * extends the master request and exposes the master code as UnitNumber. The validator first
 * requires the line list to be non-empty, then checks each line with the detail validator from the
 * detail file.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CombinedVacationRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Alias for the inherited MasterRequestCode: reading widens it to long, and writing casts
        /// the long back to int, so both names always show the same code.
        /// </summary>
        public long UnitNumber { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public bool AirTicketRequired { get; set; }
        public int? ReplacementEmployeeCode { get; set; }
        public int? MissionPlaceId { get; set; }
        /// <summary>
        /// Starts as an empty list, so adding lines needs no null check; a caller may still assign
        /// null.
        /// </summary>
        public List<CombinedVacationsRequestDetailDto> CombinedVacationsRequestDetails { get; set; } = new List<CombinedVacationsRequestDetailDto>();
    }

    public class CombinedVacationRequestSignatureDto : WfMasterRequestsSignatureDto
    {
        /// <summary>The vacation the step signs, when the signature is prepared.</summary>
        public CombinedVacationRequestDto CombinedVacationRequest { get; set; }
    }

    public class CombinedVacationRequestConfigParameterDto
    {
        /// <summary>
        /// Neither value is used by the validator in this file.
        /// </summary>
        public int MaxLines { get; set; }
        public bool ReplacementRequired { get; set; }
    }

    public class VacationSignatureConfigParameterDto
    {
        public bool RejectionNotesRequired { get; set; }
    }

    /// <summary>The days of a vacation type left to the employee in a year: the entitlement less the approved days taken.</summary>
    public class VacationBalanceDto
    {
        public int VacationTypeId { get; set; }
        public string VacationTypeName { get; set; }
        public int YearlyDays { get; set; }
        public int TakenDays { get; set; }
        /// <summary>
        /// Balance is carried as given; e.g. YearlyDays 30 and TakenDays 12 would come with Balance
        /// 18, and nothing here recomputes or checks it.
        /// </summary>
        public int Balance { get; set; }
    }

    public class VacationDayOffAndHolidayDto
    {
        public List<DateTime> DaysOff { get; set; }
        /// <summary>The holidays in the span that are not days off.</summary>
        public List<DateTime> Holidays { get; set; }
    }

    public class EmployeeDetailsAndVacationBalanceDto : RequestsAllCommonDto
    {
        public string SectionName { get; set; }
        public string PositionName { get; set; }
        public string LocationName { get; set; }
        public List<VacationBalanceDto> Balances { get; set; }
        public VacationDayOffAndHolidayDto DaysOffAndHolidays { get; set; }
    }

    public class VacationTypeDto : LookupDto
    {
        public int YearlyDays { get; set; }
        public bool IsByTime { get; set; }
    }

    public class EmployeeReplacementDto : LookupDto { }

    public class CombinedVacationRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<VacationTypeDto> VacationTypes { get; set; }
        public List<EmployeeReplacementDto> EmployeesReplacement { get; set; }
    }

    public class CombinedVacationRequestValidator : AbstractValidator<CombinedVacationRequestDto>
    {
        public CombinedVacationRequestValidator()
        {
            // NotEmpty rejects both a null and an empty list, so a request needs at least one
            // line.
            RuleFor(p => p.CombinedVacationsRequestDetails).NotEmpty();
            RuleForEach(p => p.CombinedVacationsRequestDetails).SetValidator(new CombinedVacationRequestDetailValidator());
        }
    }
}
