/*
 * A maintenance request's detail, the save DTO that carries it, the maintenance type lookup, and
 * the rules a filed detail must pass.
 */
using FluentValidation;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class MaintenancesRequestDto
    {
        public int MaintenanceTypeId { get; set; }
        public string MaintenanceTypeName { get; set; }
        public string Description { get; set; }
    }

    public class WfMaintenancesRequestSaveDto : WfMasterRequestDto
    {
        public MaintenancesRequestDto MaintenancesRequestNavigations { get; set; }
    }

    public class MaintenanceTypeDto : LookupDto { }

    public class MaintenancesRequestValidator : AbstractValidator<MaintenancesRequestDto>
    {
        public MaintenancesRequestValidator()
        {
            // Rejects 0, the int default, so a detail with no maintenance type chosen fails.
            RuleFor(p => p.MaintenanceTypeId).GreaterThan(0);
            RuleFor(p => p.Description).NotEmpty();
        }
    }
}
