using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.BasicData
{
    public class RequestTypeAppService : IRequestTypeAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public RequestTypeAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public List<WfRequestTypeModel> GetRequestTypes()
            => _mapper.Map<List<WfRequestTypeModel>>(_unitOfWork.Query<WfRequestType>().OrderBy(p => p.RequestTypeCode).ToList());
    }
}
