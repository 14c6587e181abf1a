/*
 * Serves bonus requests through the shared RequestAppService flow, supplying the request type
 * code, a repository that reaches each request's bonus rows, and how an edit replaces those rows.
 * The read methods wrap the base's synchronous Search, FindDetails and Find results in already
 * completed tasks, so all the work is done before the caller gets the task.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class BonusesRequestAppService : RequestAppService<WfBonusesRequestSaveDto>, IBonusesRequestAppService
    {
        public BonusesRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.BonusesRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.BonusesRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
        {
            // Clearing first leaves the stored request with exactly the changed rows; without it
            // the old rows would stay beside the new ones.
            stored.BonusesRequestNavigations.Clear();
            stored.BonusesRequestNavigations.AddRange(changed.BonusesRequestNavigations);
        }

        public Task<PagingResult<BonusesRequestGridDto>> GetAll(RequestSearchDto search) => Task.FromResult(Search<BonusesRequestGridDto>(search));

        public Task<BonusesRequestGridDto> GetDetails(long id) => Task.FromResult(FindDetails<BonusesRequestGridDto>(id));

        public Task<BonusesRequestGridDto> GetById(long id) => Task.FromResult(Find<BonusesRequestGridDto>(id));

        public Task SaveBonusesRequest(WfBonusesRequestSaveDto value, long id) => Save(value, id);
    }
}
