/*
 * Transfer-from-department contract: grid search, reads as WfTransferRequestOutPutDto, save from
 * WfTransferRequestSaveDto with the actor, removal, and position conditions.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.RecruitRequests
{
    public interface ITransferRequestFromDepartmentService : ILogData, ISendMailData
    {
        PagingResult<TransferRequestOutPutGridDto> GetAll(RequestSearchDto search);
        WfTransferRequestOutPutDto GetDetails(long id);
        WfTransferRequestOutPutDto GetWithOutSigById(long id);
        WfTransferRequestOutPutDto GetById(long id);
        Task SaveTransferRequestFromDepartment(WfTransferRequestSaveDto value, int actionBy);
        Task Remove(long id, int actionBy);
        /// <summary>
        /// The position code is a string, while the master request code may be null.
        /// </summary>
        List<PositionConditionDto> GetPositionConditionRead(string positionCode, int? masterRequestCode);
    }
}
