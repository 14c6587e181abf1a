/*
 * Serves social care requests through the shared RequestAppService flow, with the request type, a
 * repository that reaches each request's social care row, and an edit handed to UnitOfWork.Update.
 * It also reports, for one employee, care type and year, the yearly allowance beside what the
 * employee's waiting and approved requests of that type take. Passing the code of a request being
 * edited leaves that request out, so it does not count against itself. With an allowance of 5000
 * and other requests of 1200 and 800, 2000 is taken. The sum runs in memory and is 0 when no
 * request matches.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class SocialCareRequestAppService : RequestAppService<WfSocialCareRequestSaveDto>, ISocialCareRequestAppService
    {
        public SocialCareRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.SocialCareRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.SocialCareRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.SocialCareRequestNavigations, changed.SocialCareRequestNavigations);

        /// <summary>
        /// The read methods return the save DTO type and wrap synchronous results in completed
        /// tasks.
        /// </summary>
        public Task<PagingResult<WfSocialCareRequestSaveDto>> GetAll(RequestSearchDto search) => Task.FromResult(Search<WfSocialCareRequestSaveDto>(search));

        public Task<WfSocialCareRequestSaveDto> GetDetails(long id) => Task.FromResult(FindDetails<WfSocialCareRequestSaveDto>(id));

        public WfSocialCareRequestSaveDto GetWithOutSigById(long id) => FindWithOutSig<WfSocialCareRequestSaveDto>(id);

        public Task<WfSocialCareRequestSaveDto> GetById(long id) => Task.FromResult(Find<WfSocialCareRequestSaveDto>(id));

        public Task SaveSocialCareRequest(WfSocialCareRequestSaveDto value, long id = 0) => Save(value, id);

        /// <summary>What the care type allows in a year and what the employee's other open and approved requests of it take that year.</summary>
        public SocialCareEmpDataDto GetEmpDataBySocialCareTypeCode(int employeeCode, int socialCareTypeCode, int? masterRequestCode, int year)
            => new SocialCareEmpDataDto
            {
                EmployeeCode = employeeCode,
                SocialCareTypeCode = socialCareTypeCode,
                Year = year,
                YearlyAllowedAmount = UnitOfWork.Query<SocialCareType>().Where(p => p.Id == socialCareTypeCode).Select(p => p.YearlyAllowedAmount).FirstOrDefault(),
                TakenAmount = UnitOfWork.Query<WfMasterRequest>()
                    .Where(p => p.RequestTypeCode == RequestTypeCode && p.EmployeeCode == employeeCode && p.MasterRequestCode != masterRequestCode
                        && p.RequestDate.Year == year && (p.RequestStatus == WorkflowStatus.Waiting || p.RequestStatus == WorkflowStatus.Approved))
                    .Select(p => p.SocialCareRequestNavigations)
                    .Where(p => p.SocialCareTypeCode == socialCareTypeCode)
                    .AsEnumerable()
                    .Sum(p => p.Amount)
            };
    }
}
