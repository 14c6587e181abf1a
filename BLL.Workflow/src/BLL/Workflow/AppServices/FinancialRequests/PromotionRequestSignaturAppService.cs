/*
 * Gives promotion requests their signature views on top of MasterRequestsSignatureAppService,
 * setting the request type and a request repository that reaches each promotion's new position and
 * reason. Its public methods hide the base's with new and forward to WaitingFor, SignedBy,
 * GetSignatureById and GetMasterRequestsSignatures with promotion DTO types.
 * ClientPromotionsRequestSignatureAppService derives from it and uses its Requests.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class PromotionRequestSignaturAppService : MasterRequestsSignatureAppService, IPromotionRequestSignaturAppService
    {
        public PromotionRequestSignaturAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.PromotionRequest;
        /// <summary>
        /// Read anew on each access, since the property is expression-bodied.
        /// </summary>
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(
            p => p.PromotionRequestNavigations.NewPositionNavigation, p => p.PromotionRequestNavigations.PromotionReasonNavigation);

        public new PromotionRequestSignatureDto GetSignatureById(long id) => GetSignatureById<PromotionRequestSignatureDto>(id);

        public Task<List<WfMasterRequestsSignatureDto>> GetPromotionRequestSignatures(long id) => GetMasterRequestsSignatures(id, true);

        public new PagingResult<PromotionRequestSignatureGridDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<PromotionRequestSignatureGridDto>(search);

        public new PagingResult<PromotionRequestSignatureGridDto> GetRequestHistory(RequestSearchDto search) => SignedBy<PromotionRequestSignatureGridDto>(search);
    }
}
