/*
 * Extends the generic IDetailRequestAppService for business card printing, with a save DTO and a
 * grid DTO, and adds a synchronous list of card numbers.
 */
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IPrintBusinessCardRequestAppService : IDetailRequestAppService<WfPrintBusinessCardRequestSaveDto, WfPrintBusinessCardRequestOutPutGridDto>
    {
        List<CardNoDto> GetAllCardNo();
    }
}
