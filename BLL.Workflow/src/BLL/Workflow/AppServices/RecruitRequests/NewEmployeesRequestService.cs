/*
 * Serves new-employees requests by binding the generic request service to that type and its
 * detail. The overrides give the base class three things: the type code, a repository built with
 * the NewEmployeesRequestNavigations selector, and the way a stored detail takes an edit. The
 * public readers and SaveNewEmployeesRequest each forward to a base helper with
 * NewEmployeesRequestDto as the result type.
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
    public class NewEmployeesRequestService : RequestAppService<NewEmployeesRequestDto>, INewEmployeesRequestService
    {
        public NewEmployeesRequestService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.NewEmployeesRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.NewEmployeesRequestNavigations);

        /// <summary>
        /// Only the new-employees detail is handed to UnitOfWork.Update, stored paired with
        /// changed; the master request's own fields are not touched here.
        /// </summary>
        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.NewEmployeesRequestNavigations, changed.NewEmployeesRequestNavigations);

        public PagingResult<NewEmployeesRequestDto> GetAll(RequestSearchDto search) => Search<NewEmployeesRequestDto>(search);

        public NewEmployeesRequestDto GetDetails(long id) => FindDetails<NewEmployeesRequestDto>(id);

        public NewEmployeesRequestDto GetById(long id) => Find<NewEmployeesRequestDto>(id);

        public NewEmployeesRequestDto GetWithOutSigById(long id) => FindWithOutSig<NewEmployeesRequestDto>(id);

        public Task SaveNewEmployeesRequest(NewEmployeesRequestDto value, long id, int actionBy) => Save(value, id);
    }
}
