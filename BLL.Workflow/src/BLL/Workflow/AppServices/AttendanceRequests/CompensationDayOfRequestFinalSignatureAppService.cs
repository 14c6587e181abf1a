/*
 * Final confirmation track of compensation requests for a day of rest, kept in its own
 * CompensationRequestFinalSignature steps apart from the ordinary signatures. Reads go through
 * Repo and the shared step helpers. SaveFinalSignature moves the waiting step on through Sign,
 * refuses an approval until punches exist on the day of rest, records mail for whoever acts next
 * and saves everything at once.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>The final signatures of an approved compensation request: its steps confirm in turn that the day of rest was worked.</summary>
    public class CompensationDayOfRequestFinalSignatureAppService : WorkflowAppService, ICompensationDayOfRequestFinalSignatureAppService
    {
        public CompensationDayOfRequestFinalSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        private RequestRepo Repo => UnitOfWork.Requests(p => p.EmployeeCodeNavigation, p => p.CompensationRequestForADayOfRestNavigations.FinalSignatures);

        public WfMasterRequestsSignatureDto GetFinalSignatureById(long id)
            => StepById<CompensationRequestFinalSignature, WfMasterRequestsSignatureDto>(id);

        public Task<List<WfMasterRequestsSignatureDto>> GetCompensationRequestsFinalSignatures(long id)
            => StepsOf<CompensationRequestFinalSignature, WfMasterRequestsSignatureDto>(id);

        /// <summary>Requests whose waiting final step is the searching user's.</summary>
        public PagingResult<CompensationRequestForADayOfRestDto> GetRequestFinalSignaturesByUser(RequestSearchDto search)
        {
            // SearchModel replaces the user with the caller, so the list always holds the caller's
            // own waiting final steps, whatever user the search names.
            var userCode = SearchModel(search).SrchUserId;
            return Page<CompensationRequestForADayOfRestDto>(Repo.GetMasterRequestByRequestType(RequestTypes.CompensationDayOfRestRequest)
                .Where(p => p.CompensationRequestForADayOfRestNavigations.FinalSignatures.Any(s => s.UserCode == userCode && s.SignatureStatus == WorkflowStatus.Waiting))
                .OrderByDescending(p => p.MasterRequestCode), search);
        }

        /// <summary>The request's waiting final step (an empty one when none waits), with the request's details.</summary>
        public Task<CompensationRequestFinalDayRestSignatureDto> GetFinalSigWithDetails(long id)
        {
            // The long id is cast to int; a request without a detail still gets a result, just
            // with no waiting step.
            var request = Repo.GetDetails((int)id).FirstOrDefault() ?? throw new BusinessException("The request was not found.");
            var waiting = request.CompensationRequestForADayOfRestNavigations?.FinalSignatures.FirstOrDefault(p => p.SignatureStatus == WorkflowStatus.Waiting);
            // Mapping a null step gives null, so a request with no waiting final step returns a
            // blank signature carrying only the request code.
            var result = Mapper.Map<CompensationRequestFinalDayRestSignatureDto>(waiting) ?? new CompensationRequestFinalDayRestSignatureDto { MasterRequestCode = request.MasterRequestCode };
            result.Request = Mapper.Map<CompensationRequestForADayOfRestDto>(request);
            return Task.FromResult(result);
        }

        /// <summary>
        /// The signer of the waiting final step approves or rejects it; an approval needs the employee's punches on the day of rest
        /// and hands the request to the next final step.
        /// </summary>
        public Task SaveFinalSignature(WfMasterRequestsSignatureDto value)
        {
            var request = Repo.GetById(value.MasterRequestCode) ?? throw new BusinessException("The request was not found.");
            var detail = request.CompensationRequestForADayOfRestNavigations;
            // Sign checks the caller and the status before anything else; with no detail the empty
            // list makes it throw, so detail is never null below.
            Sign(detail?.FinalSignatures ?? new List<CompensationRequestFinalSignature>(), value, out var next);
            var approved = value.SignatureStatus == WorkflowStatus.Approved;
            // Only approvals need punches; if this throws, Save is never reached and the steps
            // Sign changed are not stored.
            if (approved && !UnitOfWork.Query<TimeCheckPure>().Any(p => p.EmployeeCode == request.EmployeeCode && p.CheckDate == detail.DayOfRestDate))
                throw new BusinessException("The employee has no punches on the day of rest: it has not been worked yet.");
            // RequestStatus is left as it is; the next final signer is told, or the creator after
            // the last step or a rejection.
            if (next != null)
                Notify(request, next.UserCode, "A request waits for your final signature");
            else
                Notify(request, request.CreatedBy, approved ? "Your compensation was finally approved" : "Your compensation was finally rejected");
            // One save stores the signed step, the newly waiting step and any mail record
            // together.
            UnitOfWork.Save();
            return Task.CompletedTask;
        }
    }
}
