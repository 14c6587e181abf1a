using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global;
using SST.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    /// <summary>Signing along a request's track; each request type's signature service builds on it.</summary>
    public class MasterRequestsSignatureAppService : WorkflowAppService, IMasterRequestsSignatureAppService
    {
        public MasterRequestsSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public WfMasterRequestsSignatureDto GetSignatureById(int id)
            => Mapper.Map<WfMasterRequestsSignatureDto>(UnitOfWork.Query<WfMasterRequestsSignature>().FirstOrDefault(p => p.SignatureCode == id));

        /// <summary>The request's steps in order; without includeAllSteps only those reached so far.</summary>
        public Task<List<WfMasterRequestsSignatureDto>> GetMasterRequestsSignatures(int masterRequestCode, bool includeAllSteps)
            => Task.FromResult(Mapper.Map<List<WfMasterRequestsSignatureDto>>(UnitOfWork.Query<WfMasterRequestsSignature>()
                .Where(p => p.MasterRequestCode == masterRequestCode)
                .WhereIf(!includeAllSteps, p => p.SignatureStatus != null)
                .OrderBy(p => p.StepNumber).ToList()));

        public PagingResult<WfMasterRequestDto> GetRequestSignaturesByUser(RequestSearchDto search)
            => Page(UnitOfWork.MasterRequests.GetWaitingForSigner(SearchModel(search)), search);

        public PagingResult<WfMasterRequestDto> GetRequestHistory(RequestSearchDto search)
            => Page(UnitOfWork.MasterRequests.GetSignedBy(SearchModel(search)), search);

        /// <summary>Cancels a request still in progress; employees are the signers it had reached.</summary>
        public void CancelRequest(WfMasterRequestDto value, out List<int> employees)
        {
            var request = Find(value.MasterRequestCode);
            request.RequestStatus = WorkflowStatus.Cancelled;
            request.CancelledBy = value.ModifiedBy;
            request.CancelDate = value.ModificationDate;
            employees = request.WfMasterRequestsSignatures.Where(p => p.SignatureStatus != null).Select(p => p.UserCode).Distinct().ToList();
            UnitOfWork.Save();
        }

        /// <summary>
        /// The signer of the waiting step approves or rejects it: an approval hands the request to the next
        /// step or, at the last one, approves it; a rejection rejects it.
        /// </summary>
        public Task SaveSignature(WfMasterRequestsSignatureDto value)
        {
            var request = Find(value.MasterRequestCode);
            var steps = request.WfMasterRequestsSignatures.OrderBy(p => p.StepNumber).ToList();
            var current = steps.FirstOrDefault(p => p.SignatureStatus == WorkflowStatus.Waiting);
            if (current == null || current.UserCode != value.UserCode)
                throw new BusinessException("The request does not wait for this user's signature.");
            if (value.SignatureStatus != WorkflowStatus.Approved && value.SignatureStatus != WorkflowStatus.Rejected)
                throw new BusinessException("A signature either approves or rejects.");
            current.SignatureStatus = value.SignatureStatus;
            current.SignatureDate = value.SignatureDate;
            current.SignatureTime = value.SignatureTime;
            current.SignatureDateHijri = value.SignatureDateHijri;
            current.Turn = value.Turn;
            current.Notes = value.Notes;
            var next = steps.FirstOrDefault(p => p.StepNumber > current.StepNumber);
            if (value.SignatureStatus == WorkflowStatus.Approved && next != null)
            {
                next.SignatureStatus = WorkflowStatus.Waiting;
                Notify(request, next.UserCode, "A request waits for your signature");
            }
            else
            {
                request.RequestStatus = value.SignatureStatus.Value;
                Notify(request, request.CreatedBy, value.SignatureStatus == WorkflowStatus.Approved ? "Your request was approved" : "Your request was rejected");
            }
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        private WfMasterRequest Find(int masterRequestCode)
        {
            var request = UnitOfWork.MasterRequests.GetMasterRequestById(masterRequestCode).FirstOrDefault()
                ?? throw new BusinessException("The request was not found.");
            if (request.RequestStatus != WorkflowStatus.Waiting)
                throw new BusinessException("The request is already closed.");
            return request;
        }
    }
}
