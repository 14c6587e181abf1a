/*
 * Serves contract renewal requests on the generic request service and adds HR documentation of
 * approved renewals. Add and Edit pass the DTO through WithSpan first, so a renewal without a
 * recommendation, or with an end date not after its start, never reaches the base save.
 * DocumentContract works on a stored, approved request and stamps who documented it and when.
 * GetDetails and GetById wrap synchronous base lookups in completed tasks.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.RecruitRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    public class RenewContractRequestAppService : RequestAppService<WfRenewContractRequestSaveDto>, IRenewContractRequestAppService
    {
        public RenewContractRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.RenewContractRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.RenewContractRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.RenewContractRequestNavigations, changed.RenewContractRequestNavigations);

        public PagingResult<WfRenewContractRequestSaveDto> GetAll(RequestSearchDto search) => Search<WfRenewContractRequestSaveDto>(search);

        public Task<WfRenewContractRequestSaveDto> GetDetails(long id) => Task.FromResult(FindDetails<WfRenewContractRequestSaveDto>(id));

        public WfRenewContractRequestSaveDto GetWithOutSigById(long id) => FindWithOutSig<WfRenewContractRequestSaveDto>(id);

        public Task<WfRenewContractRequestSaveDto> GetById(long id) => Task.FromResult(Find<WfRenewContractRequestSaveDto>(id));

        /// <summary>
        /// Declared with new, this hides the base Add, so the WithSpan check runs only for calls
        /// bound to this class. A call through a RequestAppService reference goes straight to the
        /// base.
        /// </summary>
        public new Task Add(WfRenewContractRequestSaveDto dto) => base.Add(WithSpan(dto));

        public new Task Edit(WfRenewContractRequestSaveDto dto) => base.Edit(WithSpan(dto));

        /// <summary>Records that HR has documented the new contract of an approved renewal.</summary>
        public WfRenewContractRequestSaveDto DocumentContract(long id)
        {
            var request = Repo.GetById((int)id) ?? throw new BusinessException("The request was not found.");
            // A missing request, one not approved, or one already documented each ends in a
            // BusinessException before anything is changed or saved.
            if (request.RequestStatus != WorkflowStatus.Approved || request.RenewContractRequestNavigations.DocumentDate != null)
                throw new BusinessException("Only an approved renewal not documented yet can be documented.");
            // DocumentedBy takes the acting user from LogData and stays null when no LogData is
            // set; the document date is the server's local time.
            request.RenewContractRequestNavigations.DocumentedBy = LogData?.ActionBy;
            request.RenewContractRequestNavigations.DocumentDate = DateTime.Now;
            UnitOfWork.Save();
            return Mapper.Map<WfRenewContractRequestSaveDto>(request);
        }

        public List<RecommendationTypeDto> GetRecommendationType() => Lookup<RecommendationType, RecommendationTypeDto>();

        private static WfRenewContractRequestSaveDto WithSpan(WfRenewContractRequestSaveDto dto)
        {
            var contract = dto.RenewContractRequestNavigations;
            // A contract that ends at the same moment it starts is rejected, as is a
            // recommendation code of 0 or below.
            if (contract == null || contract.RecommendationTypeCode <= 0 || contract.ContractEndDate <= contract.ContractStartDate)
                throw new BusinessException("A renewal needs a recommendation and a contract span that ends after it starts.");
            return dto;
        }
    }
}
