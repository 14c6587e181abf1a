/*
 * Describes a request for a number of new employees in a section and position, its signature
 * records, and the form defaults listing locations.
 */
using FluentValidation;
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewEmployeesRequestDto : WfMasterRequestDto
    {
        /// <summary>
        /// Int alias of the inherited MasterRequestCode.
        /// </summary>
        public int NewEmployeesRequestCode { get => MasterRequestCode; set => MasterRequestCode = value; }
        public int SectionCode { get; set; }
        public int PositionCode { get; set; }
        public int NumberOfEmployees { get; set; }

        /// <summary>
        /// Nested in the request type, so its name is
        /// NewEmployeesRequestDto.NewEmployeesRequestValidator; it rejects 0 for section, position
        /// and head count.
        /// </summary>
        public class NewEmployeesRequestValidator : AbstractValidator<NewEmployeesRequestDto>
        {
            public NewEmployeesRequestValidator()
            {
                RuleFor(p => p.SectionCode).GreaterThan(0);
                RuleFor(p => p.PositionCode).GreaterThan(0);
                RuleFor(p => p.NumberOfEmployees).GreaterThan(0);
            }
        }
    }

    public class NewEmployeesRequestSignatureDto : WfMasterRequestsSignatureDto { }

    /// <summary>The form's defaults; sections come by location (GetUserSectionsByLocation), positions by section.</summary>
    public class NewEmployeesRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<LocationDto> Locations { get; set; }
    }
}
