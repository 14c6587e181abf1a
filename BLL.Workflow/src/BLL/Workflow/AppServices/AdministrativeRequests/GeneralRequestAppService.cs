using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class GeneralRequestAppService : RequestAppService<WfGeneralRequestSaveDto>, IGeneralRequestAppService
    {
        public GeneralRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.GeneralRequest;
        protected override IRequestRepo Repo => UnitOfWork.GeneralRequests;

        protected override void EditDetail(WfMasterRequest changed)
        {
            changed.GeneralsRequestNavigations.MasterRequestCode = changed.MasterRequestCode;
            UnitOfWork.GeneralRequests.Edit(changed.GeneralsRequestNavigations);
        }
    }
}
