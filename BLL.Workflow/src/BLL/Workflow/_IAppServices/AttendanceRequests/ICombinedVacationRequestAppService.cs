/*
 * Declares the contract for combined vacation requests, each keyed by a long unit number, together
 * with balance, day-off and configuration lookups. The paged listing, lookups, saves, removal and
 * cancellation are all awaitable, while the balance, configuration and fingerprint queries are
 * synchronous.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface ICombinedVacationRequestAppService : ILogData, ISendMailData
    {
        Task<PagingResult<CombinedVacationRequestDto>> GetAll(RequestSearchDto search);
        /// <summary>
        /// Unlike GetById, the detail lookup also takes a user code and an isMobile flag.
        /// </summary>
        Task<CombinedVacationRequestDto> GetDetails(long unitNumber, int userCode, bool isMobile);
        Task<CombinedVacationRequestDto> GetById(long unitNumber);
        Task SaveVacationRequest(CombinedVacationRequestDto value);
        /// <summary>
        /// A second save entry point that takes a MissionRequestDto instead of a vacation DTO.
        /// </summary>
        Task SaveVacationRequestFromMission(MissionRequestDto value);
        Task Remove(long id, int actionBy);
        Task CancelRequest(long id, int actionBy, DateTime actionDate);
        CombinedVacationRequestConfigParameterDto GetCombinedVacationRequestConfigParameter();
        /// <summary>
        /// Balance queries take the request date plus a minimum from date and a maximum to date;
        /// this one also takes a user code and a nullable unit number.
        /// </summary>
        EmployeeDetailsAndVacationBalanceDto GetEmployeeDetailsAndVacationBalance(int userCode, int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, double? unitNumber);
        /// <summary>
        /// Uses the same dates as above, narrowed to a single vacation code.
        /// </summary>
        VacationBalanceDto GetEmployeeVacationBalanceByType(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate, int vacationCode);
        VacationDayOffAndHolidayDto GetVacationDayOffAndHoliday(int employeeId, DateTime fromDate, DateTime toDate);
        List<VacationBalanceDto> GetEmployeeVacationBalance(int employeeCode, DateTime requestDate, DateTime minFromDate, DateTime maxToDate);
        /// <summary>
        /// Synchronous check on a request DTO that returns a bool.
        /// </summary>
        bool CheckEmpHaveFingerprint(CombinedVacationRequestDto value);
    }
}
