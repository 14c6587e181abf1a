/*
 * Declares the contract for change-day-off signatures with long ids, using the shared
 * WfMasterRequestsSignatureDto for lookups, lists and saving.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IChangeDayOffRequestSignatureAppService : ILogData, ISendMailData
    {
        WfMasterRequestsSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetChangeDayOffRequestSignatures(long id);
        /// <summary>
        /// The per-user list and the history both return paged change-day-off grid DTOs from the
        /// same search DTO.
        /// </summary>
        PagingResult<ChangeDayOffRequestGridDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<ChangeDayOffRequestGridDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
