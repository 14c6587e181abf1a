/*
 * Holds one dated line of a combined vacation and the validator for it.
 */
using FluentValidation;
using System;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CombinedVacationsRequestDetailDto
    {
        public int VacationTypeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }

    public class CombinedVacationRequestDetailValidator : AbstractValidator<CombinedVacationsRequestDetailDto>
    {
        public CombinedVacationRequestDetailValidator()
        {
            RuleFor(p => p.VacationTypeId).GreaterThan(0);
            RuleFor(p => p.FromDate).NotEmpty();
            // Equal dates pass, so a one-day line has FromDate equal to ToDate; a line from the
            // 5th to the 4th fails.
            RuleFor(p => p.ToDate).GreaterThanOrEqualTo(p => p.FromDate);
        }
    }
}
