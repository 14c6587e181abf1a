/*
 * Reads promotion-request signature steps, limited to promotions of the employees that
 * BranchEmployees returns for ConnectionManager.ActionBy and a branch, on top of the promotion
 * signature service. AtBranch builds that limited set, and every lookup by signature id or by
 * request runs inside it.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global;
using SST.ExtensionMethods;
using System.Linq;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    /// <summary>A client's user signing the promotions of the employees working at one of the client's branches (the employee's location).</summary>
    public class ClientPromotionsRequestSignatureAppService : PromotionRequestSignaturAppService, IClientPromotionsRequestSignatureAppService
    {
        public ClientPromotionsRequestSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public PagingResult<PromotionRequestSignatureGridDto> GetPromotionsRequestSignatureByClientUser(RequestSearchDto search)
            => AtClientBranches<PromotionRequestSignatureGridDto>(search, Requests.GetWaitingForSigner);

        /// <summary>
        /// A signature whose request is not a promotion of one of the branch's employees is not
        /// found, and the mapper gets null.
        /// </summary>
        public PromotionRequestSignatureDto GetSignatureById(long signatureId, int branchId)
            => Mapper.Map<PromotionRequestSignatureDto>(AtBranch(branchId).FirstOrDefault(p => p.SignatureCode == signatureId));

        /// <summary>The caller's step on the promotion at the branch; toSign asks for the step now waiting for the caller, and refuses when there is none.</summary>
        public PromotionRequestSignatureDto GetPromotionsRequestSignature(int requestId, int branchId, bool toSign)
        {
            // Example: the user holds steps 2 and 5 on the request, with step 2 already signed and
            // step 5 waiting; with toSign the lowest waiting step, 5, is taken, and without it
            // step 2. The toSign filter also needs the request itself to be waiting, so a closed
            // request yields nothing.
            var signature = AtBranch(branchId)
                .Where(p => p.MasterRequestCode == requestId && p.UserCode == ConnectionManager.ActionBy)
                .WhereIf(toSign, p => p.SignatureStatus == WorkflowStatus.Waiting && p.MasterRequestCodeNavigation.RequestStatus == WorkflowStatus.Waiting)
                .OrderBy(p => p.StepNumber).FirstOrDefault();
            // Only the signing path refuses a missing step; a plain read passes null on to the
            // mapper.
            if (toSign && signature == null)
                throw new BusinessException("The promotion does not wait for your signature at this branch.");
            return Mapper.Map<PromotionRequestSignatureDto>(signature);
        }

        public PromotionRequestSignatureDto PreparePromotionRequestSignature(int requestId, int branchId, bool toSign)
            => GetPromotionsRequestSignature(requestId, branchId, toSign);

        private IQueryable<WfMasterRequestsSignature> AtBranch(int branchId)
        {
            var employees = BranchEmployees(ConnectionManager.ActionBy, branchId);
            // Returned as a query so callers can narrow and order it before it runs.
            return UnitOfWork.Query<WfMasterRequestsSignature>().Where(p => p.MasterRequestCodeNavigation.RequestTypeCode == RequestTypes.PromotionRequest
                && employees.Contains(p.MasterRequestCodeNavigation.EmployeeCode));
        }
    }
}
