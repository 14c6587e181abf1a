/*
 * Shared life of a request type whose signatures are WfMasterRequestsSignature rows. Subclasses
 * supply the type code, the repository and how the detail is edited, and call the generic read
 * helpers. Add copies the employee's track into steps with the first one waiting. Edit and Remove
 * go through Untouched, so they work only before any signature, while cancelling needs only a
 * request still in progress.
 */
using AutoMapper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    /// <summary>
    /// The shared life of a request: filed with its track copied into signature rows, changed only while untouched.
    /// Each type's service exposes the reads in the shapes its controller calls through the generic helpers here.
    /// </summary>
    public abstract class RequestAppService<TSaveDto> : WorkflowAppService
        where TSaveDto : WfMasterRequestSaveDto
    {
        protected RequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>
        /// Stamped on every filed request and forced onto every search, so a service never files or
        /// lists another type.
        /// </summary>
        protected abstract int RequestTypeCode { get; }
        protected abstract IRequestRepo Repo { get; }

        /// <summary>Writes the edited detail of the request onto the stored one.</summary>
        protected abstract void EditDetail(WfMasterRequest stored, WfMasterRequest changed);

        /// <summary>Whether the request goes past what the employee is allowed, which adds the track's over-budget steps.</summary>
        protected virtual bool IsOverloadBudget(TSaveDto dto) => false;

        protected PagingResult<T> Search<T>(RequestSearchDto search)
        {
            var model = SearchModel(search);
            // Overrides any type the caller searched for; SearchModel has already set the user to
            // the caller.
            model.SrchRequestType = RequestTypeCode;
            return Page<T>(Repo.GetAll(model), search);
        }

        /// <summary>
        /// The long id is cast to int before the lookup, as in FindDetails and FindWithOutSig.
        /// </summary>
        protected T Find<T>(long id) => Mapper.Map<T>(Repo.GetById((int)id));

        protected T FindDetails<T>(long id) => Mapper.Map<T>(Repo.GetDetails((int)id));

        protected T FindWithOutSig<T>(long id) => Mapper.Map<T>(Repo.GetWithOutSigById((int)id));

        /// <summary>Files the request when id is 0, else edits the request with that id.</summary>
        public Task Save(TSaveDto dto, long id)
        {
            // For example, Save(dto, 0) files a new request, and Save(dto, 15) edits request 15
            // whatever MasterRequestCode dto carried.
            if (id == 0)
                return Add(dto);
            dto.MasterRequestCode = (int)id;
            return Edit(dto);
        }

        public Task Add(TSaveDto dto)
        {
            var request = Mapper.Map<WfMasterRequest>(dto);
            request.RequestTypeCode = RequestTypeCode;
            request.RequestStatus = WorkflowStatus.Waiting;
            // IsOverloadBudget decides whether over-budget track steps are included; GetTrackSteps
            // throws when no track applies, so index 0 below always exists.
            request.WfMasterRequestsSignatures = Steps<WfMasterRequestsSignature>(GetTrackSteps(request.EmployeeCode, RequestTypeCode, IsOverloadBudget(dto))
                .Select(p => (p.SignerUserCode, p.StepNumber)));
            UnitOfWork.Add(request);
            // The request and its steps are saved before the mail record carrying
            // request.MasterRequestCode is added; the second save stores that record.
            UnitOfWork.Save();
            Notify(request, request.WfMasterRequestsSignatures[0].UserCode, "A request waits for your signature");
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        public Task Edit(TSaveDto dto)
        {
            // Only the header fields below and what EditDetail copies change; employee, type,
            // status and steps stay as stored.
            var request = Untouched(Repo.GetById(dto.MasterRequestCode));
            var changed = Mapper.Map<WfMasterRequest>(dto);
            request.RequestDate = changed.RequestDate;
            request.Notes = changed.Notes;
            request.IsFromMobile = changed.IsFromMobile;
            request.ModifiedBy = changed.ModifiedBy;
            request.ModificationDate = changed.ModificationDate;
            EditDetail(request, changed);
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        public Task Remove(long id, int actionBy)
        {
            var request = Untouched(Repo.GetById((int)id));
            Repo.Remove(request);
            UnitOfWork.Remove(request);
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Reads through the shared master request repository, not Repo, and needs only a waiting
        /// status, so unlike Edit it still works after steps were signed.
        /// </summary>
        public void CancelRequest(long id, int actionBy, DateTime actionDate) => Cancel((int)id, actionBy, actionDate);

        private static WfMasterRequest Untouched(WfMasterRequest request)
        {
            if (request == null)
                throw new BusinessException("The request was not found.");
            // A waiting or unreached step passes; with step 1 approved and step 2 waiting, the
            // request is refused.
            if (request.RequestStatus != WorkflowStatus.Waiting
                || request.WfMasterRequestsSignatures.Any(p => p.SignatureStatus == WorkflowStatus.Approved || p.SignatureStatus == WorkflowStatus.Rejected))
                throw new BusinessException("The request has been signed or closed and can no longer be changed.");
            return request;
        }
    }
}
