/*
 * Runs the final signature track of overtime requests, in which signers confirm the hours an
 * overtime actually took. Requests are read with the overtime detail, its type and cost center,
 * and its final signatures. Sign, from the base class, returns the step it signed and, through
 * next, the following one. Each save notifies either the next signer or, after the last step, the
 * requester, and then saves once.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>The confirmation, step by step after approval, of the hours an overtime actually took.</summary>
    public class OverTimeRequestFinalSignaturesAppService : WorkflowAppService, IOverTimeRequestFinalSignaturesAppService
    {
        public OverTimeRequestFinalSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>
        /// Appends FinalSignatures to OverTimeRequestAppService.Details, so these reads load the
        /// request service's detail plus the signature steps.
        /// </summary>
        private RequestRepo Requests => UnitOfWork.Requests(OverTimeRequestAppService.Details.Append(p => p.OverTimeRequestNavigations.FinalSignatures).ToArray());

        /// <summary>The user's overtime requests whose current final step waits for the user.</summary>
        public PagingResult<OverTimeRequestDto> GetOverTimeRequestFinalSignaturesByUser(RequestSearchDto search)
        {
            var model = SearchModel(search);
            model.SrchRequestType = RequestTypes.OverTimeRequest;
            // A request is listed while any of its final steps assigned to this user is still
            // waiting.
            return Page<OverTimeRequestDto>(Requests.GetAll(model).Where(p => p.OverTimeRequestNavigations.FinalSignatures
                .Any(s => s.UserCode == model.SrchUserId && s.SignatureStatus == WorkflowStatus.Waiting)), search);
        }

        public Task<List<OverTimeRequestFinalSignatureDto>> GetOverTimeRequestsFinalSignatures(long id)
            => StepsOf<OverTimeRequestFinalSignature, OverTimeRequestFinalSignatureDto>(id);

        public OverTimeRequestFinalSignatureDto GetFinalSignatureById(long id)
            => StepById<OverTimeRequestFinalSignature, OverTimeRequestFinalSignatureDto>(id);

        public OverTimeFinalSigDetailsDto GetFinalSigWithDetails(long id) => Mapper.Map<OverTimeFinalSigDetailsDto>(Requests.GetDetails((int)id).FirstOrDefault());

        /// <summary>
        /// The signer of the waiting final step confirms (with the hours worked, by default the requested ones) or refuses;
        /// the last confirmation records the hours on the request.
        /// </summary>
        public Task SaveOverTimeFinalSignature(OverTimeRequestFinalSignatureDto value)
        {
            var request = Requests.GetById(value.MasterRequestCode) ?? throw new BusinessException("The overtime request was not found.");
            var overTime = request.OverTimeRequestNavigations;
            var current = Sign(overTime.FinalSignatures, value, out var next);
            // Example: 6 hours were requested. If the signer sends no ActualHours, the step
            // records 6; if the signer sends 4.5, it records 4.5.
            current.ActualHours = value.ActualHours ?? overTime.HourCount;
            if (next != null)
                Notify(request, next.UserCode, "An overtime waits for your final signature");
            else
            {
                // Only an approving last step copies the hours to the request; a refusal at the
                // end still notifies the requester but leaves the request's ActualHours unchanged.
                if (value.SignatureStatus == WorkflowStatus.Approved)
                    overTime.ActualHours = current.ActualHours;
                Notify(request, request.CreatedBy, "The final signatures of your overtime are complete");
            }
            UnitOfWork.Save();
            return Task.CompletedTask;
        }
    }
}
