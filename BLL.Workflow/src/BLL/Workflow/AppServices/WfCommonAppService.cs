using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Models.Workflow;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    public class WfCommonAppService : WorkflowAppService, IWfCommonAppService
    {
        public WfCommonAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public List<EmailNotificationLogDto> GetGetEmailNotificationLog()
            => Mapper.Map<List<EmailNotificationLogDto>>(UnitOfWork.Query<EmailNotificationLog>().OrderBy(p => p.LogCode).ToList());
    }
}
