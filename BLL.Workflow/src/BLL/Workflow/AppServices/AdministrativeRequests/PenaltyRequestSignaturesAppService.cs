/*
 * Signature service for penalty requests. It binds the base signature logic to the penalty request
 * type and to a repository that includes the penalty type, and exposes single signatures,
 * signature lists, waiting lists, history and saving with penalty DTOs.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class PenaltyRequestSignaturesAppService : MasterRequestsSignatureAppService, IPenaltyRequestSignaturesAppService
    {
        public PenaltyRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.PenaltyRequest;
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.PenaltyRequestNavigations.PenaltyTypeNavigation);

        public new PenaltyRequestSignatureDto GetSignatureById(long id) => GetSignatureById<PenaltyRequestSignatureDto>(id);

        public Task<List<WfMasterRequestsSignatureDto>> GetPenaltyRequestSignature(long id) => GetMasterRequestsSignatures(id, true);

        public new PagingResult<PenaltyRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<PenaltyRequestSignatureGridDto>(search);

        /// <summary>
        /// Unlike the overtime and resignation services, this returns history as the full paged
        /// result of grid DTOs.
        /// </summary>
        public new PagingResult<PenaltyRequestSignatureGridDto> GetRequestHistory(RequestSearchDto search) => SignedBy<PenaltyRequestSignatureGridDto>(search);

        /// <summary>
        /// Forwards to the base SaveSignature; this class overrides no Approved, so it adds no
        /// follow-up step of its own.
        /// </summary>
        public Task SaveSignatureAsync(PenaltyRequestSignatureDto value) => SaveSignature(value);
    }
}
