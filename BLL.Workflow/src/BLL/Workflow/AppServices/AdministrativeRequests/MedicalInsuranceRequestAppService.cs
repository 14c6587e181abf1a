/*
 * Serves medical insurance requests through the shared request base class under their request type
 * code. The repository loads each request's insurance detail and the relation it names, and edits
 * update the stored detail from the changed request. Lists map to a grid DTO and lookups to the
 * output DTO, some of them returned as completed tasks.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class MedicalInsuranceRequestAppService : RequestAppService<WfMedicalInsuranceRequestSaveDto>, IMedicalInsuranceRequestAppService
    {
        public MedicalInsuranceRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.MedicalInsuranceRequest;
        /// <summary>
        /// Both include paths are needed: the first loads the detail, and the second loads the
        /// relation entity reached through it.
        /// </summary>
        protected override IRequestRepo Repo
            => UnitOfWork.Requests(p => p.MedicalInsuranceRequestNavigations, p => p.MedicalInsuranceRequestNavigations.MedicalInsuranceRelationNavigation);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.MedicalInsuranceRequestNavigations, changed.MedicalInsuranceRequestNavigations);

        public PagingResult<MedicalInsuranceRequestOutPutGridDto> GetAll(RequestSearchDto search) => Search<MedicalInsuranceRequestOutPutGridDto>(search);

        /// <summary>
        /// GetDetails and GetById compute synchronously and hand the result back in a completed
        /// task.
        /// </summary>
        public Task<WfMedicalInsuranceRequestOutPutDto> GetDetails(long id) => Task.FromResult(FindDetails<WfMedicalInsuranceRequestOutPutDto>(id));

        public WfMedicalInsuranceRequestOutPutDto GetWithOutSigById(long id) => FindWithOutSig<WfMedicalInsuranceRequestOutPutDto>(id);

        public Task<WfMedicalInsuranceRequestOutPutDto> GetById(long id) => Task.FromResult(Find<WfMedicalInsuranceRequestOutPutDto>(id));

        public Task SaveMedicalInsuranceRequest(WfMedicalInsuranceRequestSaveDto value, long id) => Save(value, id);
    }
}
