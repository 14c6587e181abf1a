/*
 * Declares the contract for medical inquiry requests with long ids, using a grid DTO for the paged
 * listing and a full output DTO for the synchronous lookups.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IMedicalInquiryRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfMedicalInquiryRequestOutPutGridDto> GetAll(RequestSearchDto search);
        WfMedicalInquiryRequestOutPutDto GetDetails(long id);
        WfMedicalInquiryRequestOutPutDto GetWithOutSigById(long id);
        WfMedicalInquiryRequestOutPutDto GetById(long id);
        /// <summary>
        /// Creating and editing are two separate awaitable calls taking the same save DTO, with no
        /// separate id argument.
        /// </summary>
        Task Add(WfMedicalInquiryContractRequestSaveDto dto);
        Task Edit(WfMedicalInquiryContractRequestSaveDto dto);
        Task Remove(long id, int actionBy);
    }
}
