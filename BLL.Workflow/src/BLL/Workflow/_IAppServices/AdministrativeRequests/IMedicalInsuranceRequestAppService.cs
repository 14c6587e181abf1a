/*
 * Declares the contract for medical insurance requests, keyed by long ids, with a grid DTO for the
 * paged listing and one output DTO for details and lookups.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IMedicalInsuranceRequestAppService : ILogData, ISendMailData
    {
        PagingResult<MedicalInsuranceRequestOutPutGridDto> GetAll(RequestSearchDto search);
        Task<WfMedicalInsuranceRequestOutPutDto> GetDetails(long id);
        /// <summary>
        /// The only synchronous lookup in this interface.
        /// </summary>
        WfMedicalInsuranceRequestOutPutDto GetWithOutSigById(long id);
        Task<WfMedicalInsuranceRequestOutPutDto> GetById(long id);
        /// <summary>
        /// Takes the id alongside the DTO, with no default value.
        /// </summary>
        Task SaveMedicalInsuranceRequest(WfMedicalInsuranceRequestSaveDto value, long id);
        Task Remove(long id, int actionBy);
    }
}
