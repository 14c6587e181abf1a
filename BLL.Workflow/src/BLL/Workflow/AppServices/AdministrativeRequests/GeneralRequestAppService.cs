/*
 * Serves general requests through the shared request base class, reading them from the unit of
 * work's general request repository. Edits go through that repository's Edit instead of
 * UnitOfWork.Update, after the detail is given the master request's code.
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
    public class GeneralRequestAppService : RequestAppService<WfGeneralRequestSaveDto>, IGeneralRequestAppService
    {
        public GeneralRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.GeneralRequest;
        protected override IRequestRepo Repo => UnitOfWork.GeneralRequests;

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
        {
            // Copies the master code onto the detail so Edit targets this request's detail row,
            // whatever code the incoming detail carried.
            changed.GeneralsRequestNavigations.MasterRequestCode = changed.MasterRequestCode;
            UnitOfWork.GeneralRequests.Edit(changed.GeneralsRequestNavigations);
        }

        public PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search) => Search<WfMasterRequestDto>(search);

        public Task<WfMasterRequestDto> GetDetails(int id) => Task.FromResult(FindDetails<WfMasterRequestDto>(id));

        public WfMasterRequestDto GetWithOutSigById(int id) => FindWithOutSig<WfMasterRequestDto>(id);

        public Task<WfMasterRequestDto> GetById(int id) => Task.FromResult(Find<WfMasterRequestDto>(id));
    }
}
