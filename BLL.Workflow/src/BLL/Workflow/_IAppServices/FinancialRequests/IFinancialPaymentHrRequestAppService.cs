/*
 * HR financial payment request contract: paged search, reads with and without signatures, separate
 * Add and Edit from one save DTO, removal, and a track lookup with no arguments.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.FinancialRequests
{
    public interface IFinancialPaymentHrRequestAppService : ILogData, ISendMailData
    {
        PagingResult<FinancialPaymentHrRequestOutPutGridDto> GetAll(RequestSearchDto search);
        Task<FinancialPaymentHrRequestDto> GetDetails(int id);
        FinancialPaymentHrRequestDto GetWithOutSigById(int id);
        Task<FinancialPaymentHrRequestDto> GetById(int id);
        Task Edit(WfFinancialPaymentHrRequestSaveDto dto);
        Task Add(WfFinancialPaymentHrRequestSaveDto dto);
        Task Remove(long id, int actionBy);
        /// <summary>
        /// Takes no employee or request type, unlike GetEmployeeTrack in
        /// IWfEmployeeTrackAppService.
        /// </summary>
        WfEmpTrackGetCustomDto GetFinancialPaymentHrRequestTrak();
    }
}
