using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    /// <summary>The shared life of a request: filed with its track copied into signature rows, changed only while untouched.</summary>
    public abstract class RequestAppService<TSaveDto> : WorkflowAppService, IRequestAppService<TSaveDto>
        where TSaveDto : WfMasterRequestSaveDto
    {
        protected RequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected abstract int RequestTypeCode { get; }
        protected abstract IRequestRepo Repo { get; }

        /// <summary>Writes the edited detail row of the request onto the stored one.</summary>
        protected abstract void EditDetail(WfMasterRequest changed);

        public PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search)
        {
            var model = SearchModel(search);
            model.SrchRequestType = RequestTypeCode;
            return Page(Repo.GetAll(model), search);
        }

        public Task<WfMasterRequestDto> GetDetails(int id) => Task.FromResult(Mapper.Map<WfMasterRequestDto>(Repo.GetDetails(id)));

        public WfMasterRequestDto GetWithOutSigById(int id) => Mapper.Map<WfMasterRequestDto>(Repo.GetWithOutSigById(id));

        public Task<WfMasterRequestDto> GetById(int id) => Task.FromResult(Mapper.Map<WfMasterRequestDto>(Repo.GetById(id)));

        public Task Add(TSaveDto dto)
        {
            var request = Mapper.Map<WfMasterRequest>(dto);
            request.RequestTypeCode = RequestTypeCode;
            request.RequestStatus = WorkflowStatus.Waiting;
            request.WfMasterRequestsSignatures = GetTrackSteps(request.EmployeeCode, RequestTypeCode, false)
                .Select((step, index) => new WfMasterRequestsSignature
                {
                    UserCode = step.SignerUserCode,
                    StepNumber = step.StepNumber,
                    SignatureStatus = index == 0 ? WorkflowStatus.Waiting : (int?)null
                }).ToList();
            UnitOfWork.Add(request);
            UnitOfWork.Save();
            Notify(request, request.WfMasterRequestsSignatures[0].UserCode, "A request waits for your signature");
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        public Task Edit(TSaveDto dto)
        {
            var request = Untouched(Repo.GetById(dto.MasterRequestCode));
            var changed = Mapper.Map<WfMasterRequest>(dto);
            request.RequestDate = changed.RequestDate;
            request.Notes = changed.Notes;
            request.IsFromMobile = changed.IsFromMobile;
            request.ModifiedBy = changed.ModifiedBy;
            request.ModificationDate = changed.ModificationDate;
            EditDetail(changed);
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        public Task Remove(int id, int actionBy)
        {
            var request = Untouched(Repo.GetById(id));
            Repo.Remove(request);
            UnitOfWork.Remove(request);
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        private static WfMasterRequest Untouched(WfMasterRequest request)
        {
            if (request == null)
                throw new BusinessException("The request was not found.");
            if (request.RequestStatus != WorkflowStatus.Waiting
                || request.WfMasterRequestsSignatures.Any(p => p.SignatureStatus == WorkflowStatus.Approved || p.SignatureStatus == WorkflowStatus.Rejected))
                throw new BusinessException("The request has been signed or closed and can no longer be changed.");
            return request;
        }
    }
}
