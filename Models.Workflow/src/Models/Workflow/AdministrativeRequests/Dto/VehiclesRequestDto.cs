/*
 * Carries a vehicle trip request: the trip details, the save body that attaches them to the shared
 * master request, and a FluentValidation validator for the details.
 */
using FluentValidation;
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class VehiclesRequestDto
    {
        public DateTime TripDate { get; set; }
        public string FromPlace { get; set; }
        public string ToPlace { get; set; }
        public string Purpose { get; set; }
    }

    public class WfVehiclesRequestSaveDto : WfMasterRequestDto
    {
        public VehiclesRequestDto VehiclesRequestNavigations { get; set; }
    }

    public class VehicleRequestAllCommonDto : RequestsAllCommonDto { }

    public class VehiclesRequestValidator : AbstractValidator<VehiclesRequestDto>
    {
        public VehiclesRequestValidator()
        {
            // NotEmpty fails on default(DateTime), so an unset TripDate is rejected; Purpose has
            // no rule and may be empty.
            RuleFor(p => p.TripDate).NotEmpty();
            RuleFor(p => p.FromPlace).NotEmpty();
            RuleFor(p => p.ToPlace).NotEmpty();
        }
    }
}
