/*
 * Signs missed-punch requests through the shared signature service and turns each approval into a
 * punch. The approval hook adds a TimeCheckPure row carrying the request's employee, date, time
 * and check kind, the same raw punch data ChangeInOutAttendanceAppService lists and corrects.
 * Reads are typed to the fingerprint DTO.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public class FingerPrintRequestSignaturesAppService : MasterRequestsSignatureAppService, IFingerPrintRequestSignaturesAppService
    {
        public FingerPrintRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.FingerPrintRequest;
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.FingerPrintRequestNavigations);

        /// <summary>
        /// Always asks for all steps.
        /// </summary>
        public Task<List<WfMasterRequestsSignatureDto>> GetFingerPrintRequestSignature(long id) => GetMasterRequestsSignatures(id, true);

        public new PagingResult<FingerPrintRequestDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<FingerPrintRequestDto>(search);

        public new PagingResult<FingerPrintRequestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<FingerPrintRequestDto>(search);

        /// <summary>The approval of the request records the missed punch.</summary>
        protected override void Approved(WfMasterRequest request, WfMasterRequestsSignatureDto value)
        {
            var punch = request.FingerPrintRequestNavigations;
            // With no detail row, no punch is added.
            if (punch != null)
                UnitOfWork.Add(new TimeCheckPure { EmployeeCode = request.EmployeeCode, CheckDate = punch.FingerPrintDate, CheckTime = punch.FingerPrintTime, CheckType = punch.CheckType });
        }
    }
}
