/*
 * Contract for signing compensation-day-of-rest requests. It reads one signature by id or all
 * signatures of one request, pages the requests waiting for the searching user or already handled,
 * and saves a signature. LogData and SendMailData come from the two inherited interfaces.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface ICompensationDayOfRequestSignatureAppService : ILogData, ISendMailData
    {
        CompensationRequestForADayOfRestSignatureDto GetSignatureById(long id);
        Task<List<WfMasterRequestsSignatureDto>> GetCompensationRequestsSignatures(long id);
        PagingResult<CompensationRequestForADayOfRestDto> GetRequestSignaturesByUser(RequestSearchDto search);
        PagingResult<CompensationRequestForADayOfRestDto> GetRequestHistory(RequestSearchDto search);
        Task SaveSignature(WfMasterRequestsSignatureDto value);
    }
}
