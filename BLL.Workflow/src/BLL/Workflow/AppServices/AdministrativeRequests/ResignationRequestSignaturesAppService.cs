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
        private readonly IDisclaimerRequestAppService _disclaimers;

        public ResignationRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper, IDisclaimerRequestAppService disclaimers) : base(unitOfWork, mapper)
            => _disclaimers = disclaimers;

        protected override int? RequestTypeCode => RequestTypes.ResignationRequest;
        protected override MasterRequestRepo Requests
            => UnitOfWork.Requests(p => p.ResignationRequestNavigations, p => p.ResignationRequestNavigations.ResignationReasonNavigation);

        public new ResignationRequestSignatureDto GetSignatureById(long id) => GetSignatureById<ResignationRequestSignatureDto>(id);

        public async Task<List<ResignationRequestSignatureDto>> GetResignationRequestsSignatures(long id)
            => Mapper.Map<List<ResignationRequestSignatureDto>>(await GetMasterRequestsSignatures(id, true));

        public new PagingResult<ResignationRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<ResignationRequestSignatureGridDto>(search);

        public new List<ResignationRequestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<ResignationRequestDto>(search).Items;

        /// <summary>
        /// Signs the resignation; the last approval starts its disclaimer request, signed along the employee's
        /// clearance track (which must exist before that approval is taken).
        /// </summary>
        public new async Task SaveSignature(WfMasterRequestsSignatureDto value)
        {
            var resignation = UnitOfWork.Query<WfMasterRequest>()
                .Where(p => p.MasterRequestCode == value.MasterRequestCode && p.RequestTypeCode == RequestTypes.ResignationRequest)
                .Select(p => new { p.EmployeeCode, p.CreatedBy, LastStep = p.WfMasterRequestsSignatures.OrderByDescending(s => s.StepNumber).Select(s => s.SignatureStatus).FirstOrDefault() })
                .FirstOrDefault();
            var approvesLastStep = resignation?.LastStep == WorkflowStatus.Waiting && value.SignatureStatus == WorkflowStatus.Approved;
            if (approvesLastStep)
                GetTrackSteps(resignation.EmployeeCode, RequestTypes.DisclaimerRequest, false);
            await base.SaveSignature(value);
            if (!approvesLastStep)
                return;
            _disclaimers.LogData = LogData;
            _disclaimers.SendMailData = SendMailData;
            await _disclaimers.Add(new WfMasterRequestSaveDto
            {
                EmployeeCode = resignation.EmployeeCode,
                RequestDate = (value.SignatureDate ?? DateTime.Now).Date,
                ParentRequestCode = value.MasterRequestCode,
                CreatedBy = resignation.CreatedBy,
                CreationDate = value.SignatureDate
            });
        }
    }
}
