/*
 * Narrows the shared signing service to new-employees requests. Overriding RequestTypeCode makes
 * the inherited TypeSearch set SrchRequestType to this type in every waiting and signed-by search.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.RecruitRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    public class NewEmployeesRequestSignatureService : MasterRequestsSignatureAppService, INewEmployeesRequestSignatureService
    {
        public NewEmployeesRequestSignatureService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.NewEmployeesRequest;
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.NewEmployeesRequestNavigations);

        public Task<List<WfMasterRequestsSignatureDto>> GetNewEmployeesRequestSignature(long id) => GetMasterRequestsSignatures(id, true);

        /// <summary>
        /// Declared with new, this hides the base method, so only calls bound to this class get
        /// NewEmployeesRequestDto pages. A call through a MasterRequestsSignatureAppService
        /// reference runs the base method, still filtered to this type by the overridden
        /// RequestTypeCode.
        /// </summary>
        public new PagingResult<NewEmployeesRequestDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<NewEmployeesRequestDto>(search);
    }
}
