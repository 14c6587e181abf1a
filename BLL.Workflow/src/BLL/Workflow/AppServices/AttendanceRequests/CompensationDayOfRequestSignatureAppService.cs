/*
 * Signs requests for compensation for a day of rest through the shared signature service, with the
 * type code, the repository over the compensation detail and typed reads. Its one hook follows
 * approval: the detail gets a second list of final signatures, built from the employee's track for
 * this type without the overload-budget steps, and the first final signer is notified. So an
 * approved request of this type still has signatures pending.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class CompensationDayOfRequestSignatureAppService : MasterRequestsSignatureAppService, ICompensationDayOfRequestSignatureAppService
    {
        public CompensationDayOfRequestSignatureAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.CompensationDayOfRestRequest;
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.CompensationRequestForADayOfRestNavigations);

        public new CompensationRequestForADayOfRestSignatureDto GetSignatureById(long id) => GetSignatureById<CompensationRequestForADayOfRestSignatureDto>(id);

        /// <summary>
        /// Always asks for all steps.
        /// </summary>
        public Task<List<WfMasterRequestsSignatureDto>> GetCompensationRequestsSignatures(long id) => GetMasterRequestsSignatures(id, true);

        public new PagingResult<CompensationRequestForADayOfRestDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<CompensationRequestForADayOfRestDto>(search);

        public new PagingResult<CompensationRequestForADayOfRestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<CompensationRequestForADayOfRestDto>(search);

        /// <summary>The approval of the request opens its final signatures, along the type's track.</summary>
        protected override void Approved(WfMasterRequest request, WfMasterRequestsSignatureDto value)
        {
            var detail = request.CompensationRequestForADayOfRestNavigations;
            // With no detail row there is nothing to attach final signatures to, so the approval
            // stands without them.
            if (detail == null)
                return;
            // Steps turns each (signer user code, step number) pair into a final-signature row;
            // false asks for the track without overload-budget steps.
            detail.FinalSignatures = Steps<CompensationRequestFinalSignature>(GetTrackSteps(request.EmployeeCode, RequestTypes.CompensationDayOfRestRequest, false)
                .Select(p => (p.SignerUserCode, p.StepNumber)));
            // Index 0 is the first row Steps built, so the track must have at least one step here.
            Notify(request, detail.FinalSignatures[0].UserCode, "A request waits for your final signature");
        }
    }
}
