/*
 * Reads bonus types, either as a list or one by code.
 */
using Models.Workflow.FinancialRequests.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    public interface IBonusTypeAppService
    {
        List<BonusTypeDto> GetBonusTypes();
        BonusTypeDto GetBonusTypeByCode(int id);
    }
}
