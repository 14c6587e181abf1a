/*
 * Declares the contract for residence requests with long ids and separate Add and Edit calls. It
 * also provides synchronous lookups of residence types, residency fee types and employees.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    public interface IResidenceRequestAppService : ILogData, ISendMailData
    {
        PagingResult<WfResidenceRequestOutPutDto> GetAll(RequestSearchDto search);
        Task<WfResidenceRequestOutPutDto> GetDetails(long id);
        WfResidenceRequestOutPutDto GetWithOutSigById(long id);
        Task<WfResidenceRequestOutPutDto> GetById(long id);
        Task Add(WfResidenceRequestSaveDto dto);
        Task Edit(WfResidenceRequestSaveDto dto);
        Task Remove(long id, int actionBy);
        /// <summary>
        /// Takes an int user code together with a SearchEmployeeResidenceDto and returns a plain,
        /// unpaged list.
        /// </summary>
        List<EmployeeResidenceDto> GetEmployeeByDivisionAndResidenceType(int userCode, SearchEmployeeResidenceDto search);
        List<ResidenceTypeDto> GetResidenceType();
        List<TypeResidencyFeeDto> GetTypeResidencyFee();
        /// <summary>
        /// Takes one employee code and one residence type code, and returns a
        /// WfEmpTrackGetCustomDto.
        /// </summary>
        WfEmpTrackGetCustomDto GetTrackForResidenceType(int employeeCode, int residenceTypeCode);
    }
}
