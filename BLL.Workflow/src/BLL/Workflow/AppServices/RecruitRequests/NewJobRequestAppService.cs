/*
 * Serves new-job requests on the generic request service. It supplies the request type code, a
 * repository built with the NewJobRequestNavigations selector, and the detail edit. Every reader
 * and the save forward to base helpers, with WfNewJobRequestSaveDto as both input and result type.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.RecruitRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.RecruitRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.RecruitRequests
{
    public class NewJobRequestAppService : RequestAppService<WfNewJobRequestSaveDto>, INewJobRequestAppService
    {
        public NewJobRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.NewJobRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.NewJobRequestNavigations);

        /// <summary>
        /// Only the new-job detail is handed to UnitOfWork.Update, stored paired with changed; the
        /// master request's own fields are not touched here.
        /// </summary>
        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.NewJobRequestNavigations, changed.NewJobRequestNavigations);

        public PagingResult<WfNewJobRequestSaveDto> GetAll(RequestSearchDto search) => Search<WfNewJobRequestSaveDto>(search);

        public WfNewJobRequestSaveDto GetDetails(long id) => FindDetails<WfNewJobRequestSaveDto>(id);

        public WfNewJobRequestSaveDto GetWithOutSigById(long id) => FindWithOutSig<WfNewJobRequestSaveDto>(id);

        public WfNewJobRequestSaveDto GetById(long id) => Find<WfNewJobRequestSaveDto>(id);

        public Task SaveNewJobRequest(WfNewJobRequestSaveDto value, long id) => Save(value, id);
    }
}
