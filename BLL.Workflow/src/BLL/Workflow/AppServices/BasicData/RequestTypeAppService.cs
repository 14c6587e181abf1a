/*
 * Lists every request type ordered by code, mapped to models.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.BasicData
{
    public class RequestTypeAppService : WorkflowAppService, IRequestTypeAppService
    {
        public RequestTypeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public List<WfRequestTypeModel> GetRequestTypes()
            => Mapper.Map<List<WfRequestTypeModel>>(UnitOfWork.Query<WfRequestType>().OrderBy(p => p.RequestTypeCode).ToList());
    }
}
