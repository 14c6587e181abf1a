/*
 * Declares the contract for overtime requests with long ids; unlike most of the request services
 * here, its paged listing is awaitable.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IOverTimeRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<OverTimeRequestDto>> GetAll(RequestSearchDto search);
        Task<OverTimeRequestDto> GetDetails(long id);
        Task<OverTimeRequestDto> GetById(long id);
        Task SaveOverTimeRequest(OverTimeRequestDto value, long id);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        /// <summary>
        /// Synchronous overtime type lookup; the employee code and date are nullable, the time
        /// range is passed as two strings, and an isNextDay flag comes with them.
        /// </summary>
        OvertimeTypeDto GetOvertimeType(int? employeecode, DateTime? overtimeDate, string stringTimeFrom, string stringTimeTo, bool isNextDay);
        /// <summary>
        /// Takes a nullable hour count and returns a bool.
        /// </summary>
        bool CheckOverTimeHoursForChangeTrack(double? hourCount);
    }
}
