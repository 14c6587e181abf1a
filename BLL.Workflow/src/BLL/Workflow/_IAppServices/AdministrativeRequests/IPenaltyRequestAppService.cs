/*
 * Declares the contract for penalty requests, keyed by long ids, with a single PenaltyRequestDto
 * for listing, lookups and saving.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IPenaltyRequestAppService : ILogData, ISendMailData
    {
        PagingResult<PenaltyRequestDto> GetAll(RequestSearchDto search);
        Task<PenaltyRequestDto> GetDetails(long id);
        Task<PenaltyRequestDto> GetById(long id);
        /// <summary>
        /// The id defaults to 0.
        /// </summary>
        Task SavePenaltyRequest(PenaltyRequestDto value, long id = 0);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        /// <summary>
        /// Takes an int employee code plus a nullable period and year, and returns an unpaged list.
        /// </summary>
        List<PenaltyRequestDto> GetEmployeePenaltyHistory(int employeeCode, byte? period, short? year);
    }
}
