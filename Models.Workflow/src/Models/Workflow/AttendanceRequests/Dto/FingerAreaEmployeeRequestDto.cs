/*
 * Links a master request to the finger area it asks for, with a validator that checks only the
 * area id.
 */
using FluentValidation;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class FingerAreaEmployeeRequestDto
    {
        /// <summary>
        /// Holds the master request code directly as an int; it has no validation rule.
        /// </summary>
        public int MasterRequestCode { get; set; }
        public int FingerAreaId { get; set; }
        public string FingerAreaName { get; set; }
    }

    /// <summary>The request with its detail and its signature steps.</summary>
    public class FingerAreaEmpDataSignatureDto : WfMasterRequestDto { }

    public class FingerAreaEmployeeRequestValidator : AbstractValidator<FingerAreaEmployeeRequestDto>
    {
        public FingerAreaEmployeeRequestValidator()
        {
            RuleFor(p => p.FingerAreaId).GreaterThan(0);
        }
    }
}
