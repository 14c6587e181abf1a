/*
 * Promotion request contract with synchronous reads, an async save whose id defaults to 0,
 * removal, cancellation, and a PromotionRequestEmployeeDataDto lookup by employee code.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface IPromotionRequestAppService : ILogData, ISendMailData
    {
        PagingResult<PromotionRequestDto> GetAll(RequestSearchDto search);
        PromotionRequestDto GetDetails(long id);
        PromotionRequestDto GetById(long id);
        Task SavePromotionRequest(PromotionRequestDto value, long id = 0);
        Task Remove(long id, int actionBy);
        void CancelRequest(long id, int actionBy, DateTime actionDate);
        PromotionRequestEmployeeDataDto GetPromotionRequestEmployeeData(int employeeCode);
    }
}
