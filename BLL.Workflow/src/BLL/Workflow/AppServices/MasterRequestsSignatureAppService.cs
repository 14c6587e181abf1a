using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    /// <summary>Signing along a request's track; each request type's signature service builds on it.</summary>
    public class MasterRequestsSignatureAppService : WorkflowAppService, IMasterRequestsSignatureAppService
    {
        public MasterRequestsSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>The request type whose requests a type's signature service lists; none lists every type.</summary>
        protected virtual int? RequestTypeCode => null;

        /// <summary>Where the listed requests are read, with the type's detail loaded.</summary>
        protected virtual MasterRequestRepo Requests => UnitOfWork.MasterRequests;

        public WfMasterRequestsSignatureDto GetSignatureById(long id) => GetSignatureById<WfMasterRequestsSignatureDto>(id);

        protected T GetSignatureById<T>(long id) => StepById<WfMasterRequestsSignature, T>(id);

        public Task<List<WfMasterRequestsSignatureDto>> GetMasterRequestsSignatures(long masterRequestCode, bool includeAllSteps)
            => StepsOf<WfMasterRequestsSignature, WfMasterRequestsSignatureDto>(masterRequestCode, includeAllSteps);

        public PagingResult<WfMasterRequestDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<WfMasterRequestDto>(search);

        public PagingResult<WfMasterRequestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<WfMasterRequestDto>(search);

        protected PagingResult<T> WaitingFor<T>(RequestSearchDto search) => Page<T>(Requests.GetWaitingForSigner(TypeSearch(search)), search);

        protected PagingResult<T> SignedBy<T>(RequestSearchDto search) => Page<T>(Requests.GetSignedBy(TypeSearch(search)), search);

        /// <summary>The requests a client's user lists, kept to the employees at the user's client branches.</summary>
        protected PagingResult<T> AtClientBranches<T>(RequestSearchDto search, Func<RequestSearchModel, IQueryable<WfMasterRequest>> list)
        {
            var model = TypeSearch(search);
            var employees = BranchEmployees(model.SrchUserId, null);
            return Page<T>(list(model).Where(p => employees.Contains(p.EmployeeCode)), search);
        }

        private RequestSearchModel TypeSearch(RequestSearchDto search)
        {
            var model = SearchModel(search);
            model.SrchRequestType = RequestTypeCode ?? model.SrchRequestType;
            return model;
        }

        /// <summary>Cancels a request still in progress; employees are the signers it had reached.</summary>
        public void CancelRequest(WfMasterRequestDto value, out List<int> employees)
        {
            var request = Cancel(value.MasterRequestCode, value.ModifiedBy, value.ModificationDate);
            employees = request.WfMasterRequestsSignatures.Where(p => p.SignatureStatus != null).Select(p => p.UserCode).Distinct().ToList();
        }

        /// <summary>
        /// The signer of the waiting step approves or rejects it: an approval hands the request to the next
        /// step or, at the last one, approves it; a rejection rejects it.
        /// </summary>
        public Task SaveSignature(WfMasterRequestsSignatureDto value)
        {
            var request = FindOpen(Requests, value.MasterRequestCode);
            var current = Sign(request.WfMasterRequestsSignatures, value, out var next);
            current.SignatureTime = value.SignatureTime;
            current.SignatureDateHijri = value.SignatureDateHijri;
            current.Turn = value.Turn;
            if (next != null)
                Notify(request, next.UserCode, "A request waits for your signature");
            else
            {
                request.RequestStatus = value.SignatureStatus.Value;
                Notify(request, request.CreatedBy, value.SignatureStatus == WorkflowStatus.Approved ? "Your request was approved" : "Your request was rejected");
                if (request.RequestStatus == WorkflowStatus.Approved)
                    Approved(request, value);
            }
            UnitOfWork.Save();
            return Task.CompletedTask;
        }

        /// <summary>What the final approval of a request of the type sets off, saved with the signature.</summary>
        protected virtual void Approved(WfMasterRequest request, WfMasterRequestsSignatureDto value) { }
    }
}
