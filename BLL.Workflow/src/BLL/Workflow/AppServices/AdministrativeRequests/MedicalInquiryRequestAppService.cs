/*
 * Serves medical inquiry requests through the shared request base class, loading each request's
 * inquiry detail and updating it from the changed request on edit. Searches map to a grid DTO.
 * Single lookups, with or without signatures, return the output DTO synchronously.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class MedicalInquiryRequestAppService : RequestAppService<WfMedicalInquiryContractRequestSaveDto>, IMedicalInquiryRequestAppService
    {
        public MedicalInquiryRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.MedicalInquiryRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.MedicalInquiryRequestNavigations);

        /// <summary>
        /// Only the inquiry detail is updated here.
        /// </summary>
        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.MedicalInquiryRequestNavigations, changed.MedicalInquiryRequestNavigations);

        /// <summary>
        /// Lists map to the grid DTO, while each lookup below maps to
        /// WfMedicalInquiryRequestOutPutDto.
        /// </summary>
        public PagingResult<WfMedicalInquiryRequestOutPutGridDto> GetAll(RequestSearchDto search) => Search<WfMedicalInquiryRequestOutPutGridDto>(search);

        public WfMedicalInquiryRequestOutPutDto GetDetails(long id) => FindDetails<WfMedicalInquiryRequestOutPutDto>(id);

        public WfMedicalInquiryRequestOutPutDto GetWithOutSigById(long id) => FindWithOutSig<WfMedicalInquiryRequestOutPutDto>(id);

        public WfMedicalInquiryRequestOutPutDto GetById(long id) => Find<WfMedicalInquiryRequestOutPutDto>(id);
    }
}
