/*
 * Reads the bonus type lookup, whole or by id.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities.FinancialRequests;
using Models.Workflow.FinancialRequests.Dto;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.BasicData
{
    public class BonusTypeAppService : WorkflowAppService, IBonusTypeAppService
    {
        public BonusTypeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public List<BonusTypeDto> GetBonusTypes() => Lookup<BonusType, BonusTypeDto>();

        /// <summary>
        /// Loads the whole list and filters it in memory; an unknown id gives null.
        /// </summary>
        public BonusTypeDto GetBonusTypeByCode(int id) => GetBonusTypes().FirstOrDefault(p => p.Id == id);
    }
}
