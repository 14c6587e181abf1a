/*
 * Resignation requests: filing and editing through the request base, with the resignation detail
 * and its reason included, plus a paged grid search and lookups. The details lookup first checks
 * that the caller filed the request, is its employee or signs it, or does so on one of its child
 * disclaimer requests, and returns null for anyone else. In that check && binds tighter than ||,
 * so the disclaimer-type test applies only to child requests, while the request itself matches by
 * its code whatever its type.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class ResignationRequestAppService : RequestAppService<ResignationRequestDto>, IResignationRequestAppService
    {
        public ResignationRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.ResignationRequest;
        protected override IRequestRepo Repo
            => UnitOfWork.Requests(p => p.ResignationRequestNavigations, p => p.ResignationRequestNavigations.ResignationReasonNavigation);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.ResignationRequestNavigations, changed.ResignationRequestNavigations);

        public PagingResult<ResignationRequestGridDto> GetAll(RequestSearchDto search) => Search<ResignationRequestGridDto>(search);

        /// <summary>The details for a user who filed, is the employee of, or signs the request or its clearance; none for others.</summary>
        public Task<ResignationRequestDto> GetDetails(int id, int actionBy)
            => Task.FromResult(UnitOfWork.Query<WfMasterRequest>()
                .Where(p => p.MasterRequestCode == id || p.ParentRequestCode == id && p.RequestTypeCode == RequestTypes.DisclaimerRequest)
                .Any(p => p.CreatedBy == actionBy || p.EmployeeCodeNavigation.UserCode == actionBy || p.WfMasterRequestsSignatures.Any(s => s.UserCode == actionBy))
                ? FindDetails<ResignationRequestDto>(id) : null);

        /// <summary>
        /// GetById applies none of the user checks that GetDetails makes.
        /// </summary>
        public Task<ResignationRequestDto> GetById(int id) => Task.FromResult(Find<ResignationRequestDto>(id));

        /// <summary>
        /// An id of 0 files a new request; any other value edits that request through the base
        /// Save.
        /// </summary>
        public Task SaveResignationRequest(ResignationRequestDto value, int id = 0) => Save(value, id);
    }
}
