/*
 * Declares maintenance requests through the generic IDetailRequestAppService, using
 * WfMaintenancesRequestSaveDto for both type arguments.
 */
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IMaintenanceRequestAppService : IDetailRequestAppService<WfMaintenancesRequestSaveDto, WfMaintenancesRequestSaveDto> { }
}
