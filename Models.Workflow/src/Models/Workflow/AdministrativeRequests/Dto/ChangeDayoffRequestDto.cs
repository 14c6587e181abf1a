/*
 * A request to move a day off, with its grid and signature shapes and the rules that a filed
 * request must pass.
 */
using FluentValidation;
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ChangeDayoffRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Reads MasterRequestCode widened to long; writing narrows the value back with an int
        /// cast.
        /// </summary>
        public long ChangeDayoffRequestId { get => MasterRequestCode; set => MasterRequestCode = (int)value; }
        public DateTime DayOffDate { get; set; }
        public DateTime NewDayOffDate { get; set; }
    }

    public class ChangeDayOffRequestGridDto : ChangeDayoffRequestDto { }

    public class ChangeDayoffRequestSignatureDto : WfMasterRequestsSignatureDto { }

    public class ChangeDayoffRequestValidator : AbstractValidator<ChangeDayoffRequestDto>
    {
        public ChangeDayoffRequestValidator()
        {
            RuleFor(p => p.DayOffDate).NotEmpty();
            // A new day off equal to the old one, such as 3 March for 3 March, fails.
            RuleFor(p => p.NewDayOffDate).NotEmpty().NotEqual(p => p.DayOffDate);
        }
    }
}
