/*
 * Signature service for change-day-off requests. It binds the base signature logic to that request
 * type and to a repository including its detail, and exposes the signature list, the waiting list
 * and the signed history in change-day-off grid DTOs; it overrides no approval step.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class ChangeDayOffRequestSignatureAppService : MasterRequestsSignatureAppService, IChangeDayOffRequestSignatureAppService
    {
        public ChangeDayOffRequestSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.ChangeDayOffRequest;
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.ChangeDayoffRequestNavigations);

        public Task<List<WfMasterRequestsSignatureDto>> GetChangeDayOffRequestSignatures(long id) => GetMasterRequestsSignatures(id, true);

        /// <summary>
        /// The waiting list and the history share ChangeDayOffRequestGridDto, and both keep the
        /// full paged result.
        /// </summary>
        public new PagingResult<ChangeDayOffRequestGridDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<ChangeDayOffRequestGridDto>(search);

        public new PagingResult<ChangeDayOffRequestGridDto> GetRequestHistory(RequestSearchDto search) => SignedBy<ChangeDayOffRequestGridDto>(search);
    }
}
