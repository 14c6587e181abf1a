/*
 * Serves back-to-work requests through the shared request base class: it searches them, finds them
 * with or without signatures, and saves them under their request type code. The repository loads
 * each request's back-to-work detail, and edits update that detail from the changed request. A
 * save that lacks the detail is refused before it reaches the base class.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class BackToWorkRequestAppService : RequestAppService<WfBackToWorkRequestSaveDto>, IBackToWorkRequestAppService
    {
        public BackToWorkRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.BackToWorkRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.BackToWorkRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.BackToWorkRequestNavigations, changed.BackToWorkRequestNavigations);

        public PagingResult<WfBackToWorkRequestOutPutDto> GetAll(RequestSearchDto search) => Search<WfBackToWorkRequestOutPutDto>(search);

        public WfBackToWorkRequestOutPutDto GetDetails(int id) => FindDetails<WfBackToWorkRequestOutPutDto>(id);

        public WfBackToWorkRequestOutPutDto GetWithOutSigById(int id) => FindWithOutSig<WfBackToWorkRequestOutPutDto>(id);

        public WfBackToWorkRequestOutPutDto GetById(int id) => Find<WfBackToWorkRequestOutPutDto>(id);

        /// <summary>
        /// The null check stops a request from being stored without its return day; otherwise value
        /// and id, 0 by default, go to Save as given.
        /// </summary>
        public Task SaveBackToWorkRequest(WfBackToWorkRequestSaveDto value, int id = 0)
            => value.BackToWorkRequestNavigations == null ? throw new BusinessException("The day back at work is missing.") : Save(value, id);
    }
}
