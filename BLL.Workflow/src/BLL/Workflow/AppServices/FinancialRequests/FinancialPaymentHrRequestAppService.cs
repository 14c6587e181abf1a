/*
 * Serves HR financial payment requests through the shared RequestAppService flow, with the request
 * type, a repository that reaches each request's detail rows, and an edit that replaces those
 * rows. Add and Edit first pass the DTO through Checked, which rejects a request that pays no
 * employee or pays an employee code missing from Employee. The track method resolves the employee
 * linked to ConnectionManager.ActionBy and asks the injected IWfEmployeeTrackAppService for the
 * steps of this request type.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.BasicData;
using BLL.Workflow._IAppServices.FinancialRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using SharedKernel.Global;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class FinancialPaymentHrRequestAppService : RequestAppService<WfFinancialPaymentHrRequestSaveDto>, IFinancialPaymentHrRequestAppService
    {
        private readonly IWfEmployeeTrackAppService _tracks;

        public FinancialPaymentHrRequestAppService(IUnitOfWork unitOfWork, IMapper mapper, IWfEmployeeTrackAppService tracks) : base(unitOfWork, mapper)
            => _tracks = tracks;

        protected override int RequestTypeCode => RequestTypes.FinancialPaymentHrRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.FinancialPaymentHrRequestDetailNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
        {
            // Cleared before the changed rows are added, so the stored request ends with exactly
            // those rows.
            stored.FinancialPaymentHrRequestDetailNavigations.Clear();
            stored.FinancialPaymentHrRequestDetailNavigations.AddRange(changed.FinancialPaymentHrRequestDetailNavigations);
        }

        /// <summary>
        /// Declared new, not override: the check runs only when a call binds to this class's Add,
        /// not to the base's.
        /// </summary>
        public new Task Add(WfFinancialPaymentHrRequestSaveDto dto) => base.Add(Checked(dto));

        public new Task Edit(WfFinancialPaymentHrRequestSaveDto dto) => base.Edit(Checked(dto));

        /// <summary>The request pays at least one employee, and only known ones.</summary>
        private WfFinancialPaymentHrRequestSaveDto Checked(WfFinancialPaymentHrRequestSaveDto dto)
        {
            // Distinct matters for the count check below. Details paying employees 7, 7 and 9 give
            // the codes [7, 9]; if only 7 exists, the query counts 1 against 2 and the request
            // fails. Without Distinct, a known employee listed twice would also fail.
            var employees = dto.FinancialPaymentHrRequestDetailNavigations?.Select(p => p.EmployeeCode).Distinct().ToList();
            if (employees == null || employees.Count == 0)
                throw new BusinessException("The request pays no employee.");
            if (UnitOfWork.Query<Employee>().Count(p => employees.Contains(p.EmployeeCode)) != employees.Count)
                throw new BusinessException("The request pays an unknown employee.");
            return dto;
        }

        public PagingResult<FinancialPaymentHrRequestOutPutGridDto> GetAll(RequestSearchDto search) => Search<FinancialPaymentHrRequestOutPutGridDto>(search);

        public Task<FinancialPaymentHrRequestDto> GetDetails(int id) => Task.FromResult(FindDetails<FinancialPaymentHrRequestDto>(id));

        public FinancialPaymentHrRequestDto GetWithOutSigById(int id) => FindWithOutSig<FinancialPaymentHrRequestDto>(id);

        public Task<FinancialPaymentHrRequestDto> GetById(int id) => Task.FromResult(Find<FinancialPaymentHrRequestDto>(id));

        /// <summary>The steps the caller's HR financial payment requests are signed along.</summary>
        public WfEmpTrackGetCustomDto GetFinancialPaymentHrRequestTrak()
            => _tracks.GetEmployeeTrack(UnitOfWork.Query<Employee>().Where(p => p.UserCode == ConnectionManager.ActionBy).Select(p => p.EmployeeCode).FirstOrDefault(),
                RequestTypeCode, false);
    }
}
