/*
 * Declares the contract for change-day-off requests with long ids; only Remove is awaitable, and
 * the listing, lookups, saving and cancellation are synchronous.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface IChangeDayOffRequestAppService : ILogData, ISendMailData
    {
        PagingResult<ChangeDayOffRequestGridDto> GetAll(RequestSearchDto search);
        ChangeDayoffRequestDto GetDetails(long id);
        ChangeDayoffRequestDto GetById(long id);
        /// <summary>
        /// Saving is synchronous and returns nothing.
        /// </summary>
        void SaveChangeDayOffRequest(ChangeDayoffRequestDto value, long id);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
    }
}
