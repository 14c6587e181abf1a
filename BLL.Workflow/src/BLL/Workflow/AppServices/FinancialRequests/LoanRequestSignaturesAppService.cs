/*
 * Gives loan requests their signature views on top of MasterRequestsSignatureAppService, by
 * setting the request type and a request repository that reaches each loan's rows. The public
 * methods hide the base's members with new and forward to the base's WaitingFor, SignedBy,
 * GetSignatureById and GetMasterRequestsSignatures with loan DTO types. GetSignatureById wraps its
 * synchronous result in a completed task.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class LoanRequestSignaturesAppService : MasterRequestsSignatureAppService, ILoanRequestSignaturesAppService
    {
        public LoanRequestSignaturesAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int? RequestTypeCode => RequestTypes.LoanRequest;
        protected override MasterRequestRepo Requests => UnitOfWork.Requests(p => p.LoanRequestNavigations);

        public new Task<WfMasterRequestsSignatureDto> GetSignatureById(long id) => Task.FromResult(GetSignatureById<WfMasterRequestsSignatureDto>(id));

        public Task<List<WfMasterRequestsSignatureDto>> GetLoanRequestsSignatures(long id) => GetMasterRequestsSignatures(id, true);

        public new PagingResult<LoanRequestDto> GetRequestSignaturesByUser(RequestSearchDto search) => WaitingFor<LoanRequestDto>(search);

        public new PagingResult<LoanRequestDto> GetRequestHistory(RequestSearchDto search) => SignedBy<LoanRequestDto>(search);
    }
}
