/*
 * Vacation signature work for a client's users, limited to the employees at one client branch. The
 * lists pass AtClientBranches the base repository's waiting-for-signer or signed-by query. Each
 * single-request method first calls CheckAtBranch, which throws unless the request belongs to an
 * employee that BranchEmployees returns for the user and branch. PrepareVacationRequestSignature
 * chains these steps: it fetches the branch-checked signature, requires it to be the request's
 * waiting step, then attaches the vacation details.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    /// <summary>Vacation signatures by a client's users, for the employees working at the client's branches.</summary>
    public class ClientVacationsRequestSignatureAppService : CombinedVacationsRequestSignatureAppService, IClientVacationsRequestSignatureAppService
    {
        public ClientVacationsRequestSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public PagingResult<CombinedVacationRequestDto> GetCombinedVacationsRequestSignatureByClientUser(RequestSearchDto search)
            => AtClientBranches<CombinedVacationRequestDto>(search, Requests.GetWaitingForSigner);

        /// <summary>
        /// History keeps only the Items of the page.
        /// </summary>
        public new List<CombinedVacationRequestDto> GetRequestHistory(RequestSearchDto search) => AtClientBranches<CombinedVacationRequestDto>(search, Requests.GetSignedBy).Items;

        public List<WfMasterRequestsSignatureDto> GetCombinedVacationsRequestSignature(int userCode, long unitNumber, int branchId, bool includeAllSteps)
        {
            // The branch check runs before the signatures are read, so a request from outside the
            // branch throws instead of returning its steps.
            CheckAtBranch(unitNumber, userCode, branchId);
            // .Result blocks on the base task; an exception from it surfaces wrapped in an
            // AggregateException.
            return GetMasterRequestsSignatures(unitNumber, includeAllSteps).Result;
        }

        public CombinedVacationRequestSignatureDto GetSignatureById(long signatureId, int branchId)
        {
            // A missing signature throws here, so no null reaches the branch check, which then
            // uses ConnectionManager.ActionBy as the user.
            var signature = GetSignatureById(signatureId) ?? throw new BusinessException("The signature was not found.");
            CheckAtBranch(signature.MasterRequestCode, ConnectionManager.ActionBy, branchId);
            return signature;
        }

        /// <summary>The request's waiting step at the branch, with the vacation it signs.</summary>
        public Task<CombinedVacationRequestSignatureDto> PrepareVacationRequestSignature(long signID, double unitNumber, int branchId)
        {
            var signature = GetSignatureById(signID, branchId);
            // unitNumber arrives as a double and is cast to long, which drops any fraction: 1205.0
            // compares as 1205. A signature of another request, or one in any status other than
            // Waiting, throws.
            if (signature.MasterRequestCode != (long)unitNumber || signature.SignatureStatus != WorkflowStatus.Waiting)
                throw new BusinessException("The signature is not the waiting step of this request.");
            // FirstOrDefault leaves CombinedVacationRequest null when GetDetails finds nothing.
            signature.CombinedVacationRequest = Mapper.Map<CombinedVacationRequestDto>(Requests.GetDetails(signature.MasterRequestCode).FirstOrDefault());
            return Task.FromResult(signature);
        }

        private void CheckAtBranch(long unitNumber, int userCode, int branchId)
        {
            // The request must exist, and its employee must be among the codes BranchEmployees
            // yields for this user and branch.
            var employees = BranchEmployees(userCode, branchId);
            if (!UnitOfWork.Query<WfMasterRequest>().Any(p => p.MasterRequestCode == unitNumber && employees.Contains(p.EmployeeCode)))
                throw new BusinessException("The request is not of an employee at this client branch.");
        }
    }
}
