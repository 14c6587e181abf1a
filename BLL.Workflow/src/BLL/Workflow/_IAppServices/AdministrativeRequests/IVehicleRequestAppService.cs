/*
 * Declares vehicle requests through the generic IDetailRequestAppService, using
 * WfVehiclesRequestSaveDto for both type arguments.
 */
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IVehicleRequestAppService : IDetailRequestAppService<WfVehiclesRequestSaveDto, WfVehiclesRequestSaveDto> { }
}
