/*
 * Signs permission requests through the shared signature service, with no hook on approval. It
 * fixes the type code and the repository and returns waiting and signed requests in a grid shape.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class PermissionRequestSignaturesAppService : MasterRequestsSignatureAppService, IPermissionRequestSignaturesAppService
    {
        public PermissionRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.PermissionRequest;
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.PermissionRequestNavigations);

        /// <summary>
        /// Always asks for all steps.
        /// </summary>
        public Task<List<WfMasterRequestsSignatureDto>> GetPermissionRequestsSignatures(long id) => GetMasterRequestsSignatures(id, true);

        /// <summary>
        /// Waiting requests come back in the grid shape, not the full permission DTO.
        /// </summary>
        public new PagingResult<PermissionRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<PermissionRequestSignatureGridDto>(search);

        public new PagingResult<PermissionRequestSignatureGridDto> GetRequestHistory(RequestSearchDto search) => SignedBy<PermissionRequestSignatureGridDto>(search);
    }
}
