/*
 * Declares the contract for client-side signatures on combined vacation requests, where most
 * lookups take a branch id alongside the request's unit number.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IClientVacationsRequestSignatureAppService : ILogData, ISendMailData
    {
        PagingResult<CombinedVacationRequestDto> GetCombinedVacationsRequestSignatureByClientUser(RequestSearchDto search);
        /// <summary>
        /// Synchronous list of signatures for a user and a unit number within one branch, with
        /// includeAllSteps passed as a flag.
        /// </summary>
        List<WfMasterRequestsSignatureDto> GetCombinedVacationsRequestSignature(int userCode, long unitNumber, int branchId, bool includeAllSteps);
        CombinedVacationRequestSignatureDto GetSignatureById(long signatureId, int branchId);
        List<CombinedVacationRequestDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
        /// <summary>
        /// Takes the unit number as a double, whereas the signature list above takes it as a long.
        /// </summary>
        Task<CombinedVacationRequestSignatureDto> PrepareVacationRequestSignature(long signID, double unitNumber, int branchId);
    }
}
