/*
 * Returns circulars decision types as a list of DTOs.
 */
using Models.Workflow.General;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices.General
{
    public interface ICircularsDecisionTypeAppService
    {
        List<CircularsDecisionTypeDto> GetAll();
    }
}
