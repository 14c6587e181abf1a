/*
 * Signature service for resignation requests. It binds the base signature logic to the resignation
 * type and to a repository with the resignation detail and reason, and exposes signatures, waiting
 * lists and history with resignation DTOs. When a resignation is approved, Approved files the
 * follow-up disclaimer request through the injected disclaimer service, with the resignation as
 * its parent.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class ResignationRequestSignaturesAppService : MasterRequestsSignatureAppService, IResignationRequestSignaturesAppService
    {
        /// <summary>
        /// The disclaimer request service; Approved sets its LogData and SendMailData before each
        /// Add.
        /// </summary>
        private readonly IDisclaimerRequestAppService _disclaimers;

        public ResignationRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper, IDisclaimerRequestAppService disclaimers) : base(unitOfWork, mapper)
            => _disclaimers = disclaimers;

        protected override int? RequestTypeCode => RequestTypes.ResignationRequest;
        protected override MasterRequestRepo Requests
            => UnitOfWork.Requests(p => p.ResignationRequestNavigations, p => p.ResignationRequestNavigations.ResignationReasonNavigation);

        public new ResignationRequestSignatureDto GetSignatureById(long id) => GetSignatureById<ResignationRequestSignatureDto>(id);

        /// <summary>
        /// Awaits the base signature list, then remaps each WfMasterRequestsSignatureDto to a
        /// ResignationRequestSignatureDto with AutoMapper.
        /// </summary>
        public async Task<List<ResignationRequestSignatureDto>> GetResignationRequestsSignatures(long id)
            => Mapper.Map<List<ResignationRequestSignatureDto>>(await GetMasterRequestsSignatures(id, true));

        public new PagingResult<ResignationRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<ResignationRequestSignatureGridDto>(search);

        public new List<ResignationRequestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<ResignationRequestDto>(search).Items;

        /// <summary>
        /// The approval of the resignation starts its disclaimer request, signed along the employee's clearance track
        /// (without one the approval is refused).
        /// </summary>
        protected override void Approved(WfMasterRequest request, WfMasterRequestsSignatureDto value)
        {
            // A request of any other type returns here without creating a disclaimer.
            if (request.RequestTypeCode != RequestTypes.ResignationRequest)
                return;
            // Copies this service's log and mail data onto the disclaimer service before Add, so
            // the disclaimer is filed with the same values; they remain set on that service
            // afterwards.
            _disclaimers.LogData = LogData;
            _disclaimers.SendMailData = SendMailData;
            // GetAwaiter().GetResult() blocks until Add finishes, so an exception it throws leaves
            // Approved with its own type rather than wrapped. RequestDate is the day of the
            // signature date, or of today when the signature has none; CreationDate keeps the raw
            // signature date, which may be null.
            _disclaimers.Add(new WfMasterRequestSaveDto
            {
                EmployeeCode = request.EmployeeCode,
                RequestDate = (value.SignatureDate ?? DateTime.Now).Date,
                ParentRequestCode = request.MasterRequestCode,
                CreatedBy = request.CreatedBy,
                CreationDate = value.SignatureDate
            }).GetAwaiter().GetResult();
        }
    }
}
