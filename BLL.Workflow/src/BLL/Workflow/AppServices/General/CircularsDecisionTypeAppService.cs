/*
 * Exposes the circular and decision types as a CircularsDecisionTypeDto list through the inherited
 * Lookup helper.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.General;
using DAL.Workflow;
using DAL.Workflow.Entities.General;
using Models.Workflow.General;
using System.Collections.Generic;

namespace BLL.Workflow.AppServices.General
{
    public class CircularsDecisionTypeAppService : WorkflowAppService, ICircularsDecisionTypeAppService
    {
        public CircularsDecisionTypeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public List<CircularsDecisionTypeDto> GetAll() => Lookup<CircularsDecisionType, CircularsDecisionTypeDto>();
    }
}
