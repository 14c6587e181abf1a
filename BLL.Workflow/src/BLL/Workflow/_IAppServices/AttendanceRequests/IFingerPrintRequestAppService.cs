/*
 * Contract for finger-print requests: paged search, detail and by-id reads, save, removal and
 * cancellation, with LogData and SendMailData inherited.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IFingerPrintRequestAppService : ILogData, ISendMailData
    {
        PagingResult<FingerPrintRequestDto> GetAll(RequestSearchDto search);
        Task<FingerPrintRequestDto> GetDetails(long id);
        Task<FingerPrintRequestDto> GetById(long id);
        /// <summary>
        /// The id travels as an argument apart from the DTO.
        /// </summary>
        Task SaveFingerPrintRequest(FingerPrintRequestDto value, long id);
        Task Remove(long id, int actionBy);
        /// <summary>
        /// Unlike Remove, cancellation is synchronous and takes the actor and the time as explicit
        /// arguments.
        /// </summary>
        void CancelRequest(long id, int actionBy, DateTime actionDate);
    }
}
