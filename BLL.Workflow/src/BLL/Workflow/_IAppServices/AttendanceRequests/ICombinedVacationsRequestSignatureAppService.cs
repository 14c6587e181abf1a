/*
 * Declares the contract for signing combined vacation requests; unlike the client signature
 * service, none of its calls take a branch id.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface ICombinedVacationsRequestSignatureAppService : ILogData, ISendMailData
    {
        CombinedVacationRequestSignatureDto GetSignatureById(long id);
        /// <summary>
        /// Awaitable here, whereas the client service's matching list is synchronous and also takes
        /// a branch id.
        /// </summary>
        Task<List<WfMasterRequestsSignatureDto>> GetCombinedVacationsRequestSignature(int userCode, long unitNumber, bool includeAllSteps);
        /// <summary>
        /// The per-user list is paged, while the history is a plain list.
        /// </summary>
        PagingResult<CombinedVacationRequestDto> GetVacationsRequestSignatureForWepByUser(RequestSearchDto search);
        List<CombinedVacationRequestDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
        VacationSignatureConfigParameterDto GetVacationSignatureConfigParameter();
    }
}
