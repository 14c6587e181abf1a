/*
 * Signature service for overtime requests. It binds the base signature logic to the overtime
 * request type and to a repository built with OverTimeRequestAppService.Details, and exposes the
 * base lookups, waiting list and history with overtime DTOs. When the base reports an approval
 * through Approved, the request's signers are copied by step number into a second list of final
 * signatures, and the first of them is notified.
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
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class OverTimeRequestSignaturesAppService : MasterRequestsSignatureAppService, IOverTimeRequestSignaturesAppService
    {
        public OverTimeRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.OverTimeRequest;
        /// <summary>
        /// Requests is read on every access, so each use builds a new repository from UnitOfWork
        /// with the overtime details included.
        /// </summary>
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(OverTimeRequestAppService.Details);

        public new OverTimeRequestSignatureDto GetSignatureById(long id) => GetSignatureById<OverTimeRequestSignatureDto>(id);

        /// <summary>
        /// The true argument is the includeAllSteps flag, as the parameter name in
        /// ClientVacationsRequestSignatureAppService shows.
        /// </summary>
        public Task<List<WfMasterRequestsSignatureDto>> GetOverTimeRequestsSignatures(long id) => GetMasterRequestsSignatures(id, true);

        public new PagingResult<OverTimeRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<OverTimeRequestSignatureGridDto>(search);

        /// <summary>
        /// Only Items of the paged result is returned, so the paging totals are dropped.
        /// </summary>
        public new List<OverTimeRequestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<OverTimeRequestDto>(search).Items;

        /// <summary>Once the overtime is approved its signers, in the same order, confirm the hours actually worked.</summary>
        protected override void Approved(WfMasterRequest request, WfMasterRequestsSignatureDto value)
        {
            // Signatures are ordered by StepNumber before Steps turns the (UserCode, StepNumber)
            // pairs into final signature rows, so a request signed at steps 2, 1 and 3 gets final
            // rows for steps 1, 2 and 3 in that order.
            request.OverTimeRequestNavigations.FinalSignatures.AddRange(Steps<OverTimeRequestFinalSignature>(request.WfMasterRequestsSignatures
                .OrderBy(p => p.StepNumber).Select(p => (p.UserCode, p.StepNumber))));
            // When FinalSignatures started empty, index 0 is the lowest-step signer; a request
            // with no signatures leaves the list empty and the index throws.
            Notify(request, request.OverTimeRequestNavigations.FinalSignatures[0].UserCode, "An overtime waits for your final signature");
        }
    }
}
