/*
 * Signs vacation requests through the shared signature service, fixing the request type and the
 * repository built over the combined vacation and its detail lines, and exposing typed reads of
 * single signatures and of waiting and signed requests. Step lists go only to a user whose own
 * search finds the request. A rejection is refused when its notes are blank and the vacation
 * settings require notes. That check runs before the base signing, so a refused rejection never
 * reaches base.SaveSignature.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using SharedKernel.Global;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class CombinedVacationsRequestSignatureAppService : MasterRequestsSignatureAppService, ICombinedVacationsRequestSignatureAppService
    {
        public CombinedVacationsRequestSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.VacationRequest;
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.CombinedVacationRequestNavigations.CombinedVacationsRequestDetails);

        public new CombinedVacationRequestSignatureDto GetSignatureById(long id) => GetSignatureById<CombinedVacationRequestSignatureDto>(id);

        /// <summary>The request's steps, for a user who filed, is the employee of, or signs it.</summary>
        public Task<List<WfMasterRequestsSignatureDto>> GetCombinedVacationsRequestSignature(int userCode, long unitNumber, bool includeAllSteps)
            => Requests.GetAll(new RequestSearchModel { SrchUserId = userCode }).Any(p => p.MasterRequestCode == unitNumber)
                ? GetMasterRequestsSignatures(unitNumber, includeAllSteps)
                : throw new BusinessException("The request was not found.");

        /// <summary>
        /// Requests waiting for the searching user's signature, paged as the search asks.
        /// </summary>
        public PagingResult<CombinedVacationRequestDto> GetVacationsRequestSignatureForWepByUser(RequestSearchDto search) => WaitingFor<CombinedVacationRequestDto>(search);

        /// <summary>
        /// Only the items of the signed-by page are returned, so the paging result's other data is
        /// dropped.
        /// </summary>
        public new List<CombinedVacationRequestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<CombinedVacationRequestDto>(search).Items;

        /// <summary>
        /// First throws when the VacationConfig table is empty, so this read and every rejection
        /// checked in SaveSignature need one settings row.
        /// </summary>
        public VacationSignatureConfigParameterDto GetVacationSignatureConfigParameter()
            => Mapper.Map<VacationSignatureConfigParameterDto>(UnitOfWork.Query<VacationConfig>().First());

        /// <summary>Signs the waiting step; a rejection needs notes when the settings say so.</summary>
        public new Task SaveSignature(WfMasterRequestsSignatureDto value)
        {
            // The settings are read only when the status is Rejected and the notes are blank,
            // because && stops at the first false. Example: Rejected with notes "  " and
            // RejectionNotesRequired true throws; Approved with no notes goes on.
            if (value.SignatureStatus == WorkflowStatus.Rejected && string.IsNullOrWhiteSpace(value.Notes) && GetVacationSignatureConfigParameter().RejectionNotesRequired)
                throw new BusinessException("A rejection needs notes.");
            // The method is declared new, so a caller holding the base type reaches the base
            // SaveSignature and skips the notes check.
            return base.SaveSignature(value);
        }
    }
}
