using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using Models.Workflow;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>A disclaimer request has no detail of its own: its parent is the resignation, its signatures the clearance track.</summary>
    public class DisclaimerRequestAppService : RequestAppService<WfMasterRequestSaveDto>, IDisclaimerRequestAppService
    {
        public DisclaimerRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.DisclaimerRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests();

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed) { }
    }
}
