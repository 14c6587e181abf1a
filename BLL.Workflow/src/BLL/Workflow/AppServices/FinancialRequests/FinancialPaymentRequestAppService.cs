/*
 * Serves financial payment requests through the shared RequestAppService flow, supplying the
 * request type, a repository that reaches each request's payment rows, and an edit that replaces
 * those rows. Saving refuses a request with no payment rows before it reaches the base Save. It
 * also reads an employee's name, section, position and foundation in one projected query.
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
using SharedKernel.Global;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.FinancialRequests
{
    public class FinancialPaymentRequestAppService : RequestAppService<WfFinancialPaymentRequestSaveDto>, IFinancialPaymentRequestAppService
    {
        public FinancialPaymentRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.FinancialPaymentRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.FinancialPaymentRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
        {
            // Clearing first leaves the stored request with exactly the changed rows.
            stored.FinancialPaymentRequestNavigations.Clear();
            stored.FinancialPaymentRequestNavigations.AddRange(changed.FinancialPaymentRequestNavigations);
        }

        public Task<PagingResult<WfFinancialPaymentRequestOutPutGridDto>> GetAll(RequestSearchDto search) => Task.FromResult(Search<WfFinancialPaymentRequestOutPutGridDto>(search));

        public Task<WfFinancialPaymentRequestOutPutDto> GetDetails(int id) => Task.FromResult(FindDetails<WfFinancialPaymentRequestOutPutDto>(id));

        public WfFinancialPaymentRequestOutPutDto GetWithOutSigById(int id) => FindWithOutSig<WfFinancialPaymentRequestOutPutDto>(id);

        public Task<WfFinancialPaymentRequestOutPutDto> GetById(int id) => Task.FromResult(Find<WfFinancialPaymentRequestOutPutDto>(id));

        public Task SaveFinancialPaymentRequest(WfFinancialPaymentRequestSaveDto value, int id)
        {
            // The test ?.Any() != true catches both a null list and an empty one, since
            // null?.Any() is null and null != true.
            if (value.FinancialPaymentRequestNavigations?.Any() != true)
                throw new BusinessException("The request asks for no payment.");
            return Save(value, id);
        }

        /// <summary>The employee's name, section and position, and the foundation a payment to a body goes to.</summary>
        public FinancialPaymentEmployeeInfoDto GetEmployeeInfoAndFoundationName(int employeeCode)
        {
            // Not run here: the foundations query is composed into the projection below, so it
            // executes as a subquery of the single employee query.
            var foundations = UnitOfWork.Query<EmployeeFoundation>();
            // Null when no employee has the code. FoundationName is null when the employee has no
            // foundation row, and the first match is taken when there are several.
            return UnitOfWork.Query<Employee>().Where(p => p.EmployeeCode == employeeCode).Select(p => new FinancialPaymentEmployeeInfoDto
            {
                EmployeeCode = p.EmployeeCode,
                EmployeeName = p.EmployeeName,
                SectionName = p.SectionCodeNavigation.SectionName,
                PositionName = p.PositionCodeNavigation.PositionName,
                FoundationName = foundations.Where(f => f.EmployeeCode == p.EmployeeCode).Select(f => f.FoundationNavigation.Name).FirstOrDefault()
            }).FirstOrDefault();
        }
    }
}
