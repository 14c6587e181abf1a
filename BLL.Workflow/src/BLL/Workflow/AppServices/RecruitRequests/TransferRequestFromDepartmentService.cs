/*
 * Serves transfer requests on the generic request service and answers which conditions apply to
 * the target position. The search maps to TransferRequestOutPutGridDto and the single-request
 * readers to WfTransferRequestOutPutDto. Saving takes WfTransferRequestSaveDto with its own
 * MasterRequestCode as the id.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.RecruitRequests;
using BLL.Workflow.AppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    public class TransferRequestFromDepartmentService : RequestAppService<WfTransferRequestSaveDto>, ITransferRequestFromDepartmentService
    {
        public TransferRequestFromDepartmentService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.TransferRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.TransferRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.TransferRequestNavigations, changed.TransferRequestNavigations);

        public PagingResult<TransferRequestOutPutGridDto> GetAll(RequestSearchDto search) => Search<TransferRequestOutPutGridDto>(search);

        public WfTransferRequestOutPutDto GetDetails(long id) => FindDetails<WfTransferRequestOutPutDto>(id);

        public WfTransferRequestOutPutDto GetWithOutSigById(long id) => FindWithOutSig<WfTransferRequestOutPutDto>(id);

        public WfTransferRequestOutPutDto GetById(long id) => Find<WfTransferRequestOutPutDto>(id);

        /// <summary>Files the transfer, or edits it when it carries its request code.</summary>
        public Task SaveTransferRequestFromDepartment(WfTransferRequestSaveDto value, int actionBy) => Save(value, value.MasterRequestCode);

        /// <summary>The conditions of the position, or without one of the position the transfer request moves into.</summary>
        public List<PositionConditionDto> GetPositionConditionRead(string positionCode, int? masterRequestCode)
        {
            // A numeric code wins. Otherwise the ToPositionCode of that request's transfer detail
            // is read. So "12" gives 12, while an empty code with request code 40 gives request
            // 40's target position. A null or unknown request code matches no row and yields the
            // default value.
            var position = int.TryParse(positionCode, out var code) ? code
                : UnitOfWork.Query<WfMasterRequest>().Where(p => p.MasterRequestCode == masterRequestCode)
                    .Select(p => p.TransferRequestNavigations.ToPositionCode).FirstOrDefault();
            // The condition list comes from the shared PositionBudgets helper, the same one
            // GetPromotionPositionCondition uses.
            return PositionBudgets.Conditions(UnitOfWork, position);
        }
    }
}
