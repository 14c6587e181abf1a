/*
 * Serves requests to change an employee's recorded data, using the shared request base class to
 * search, find and save them under their type code. Reads and writes both use WfMasterRequestDto.
 * The repository loads the change detail, and edits update it from the changed request. A save
 * that lacks the detail is refused with a BusinessException.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow;
using SharedKernel.Global;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>Requests to HR to change the employee's recorded data; the detail rides on WfMasterRequestDto.ChangeEmployeeDataRequestNavigations.</summary>
    public class ChangeEmployeeDataRequestAppService : RequestAppService<WfMasterRequestDto>, IChangeEmployeeDataRequestAppService
    {
        public ChangeEmployeeDataRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.ChangeEmployeeDataRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.ChangeEmployeeDataRequestNavigations);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.ChangeEmployeeDataRequestNavigations, changed.ChangeEmployeeDataRequestNavigations);

        public PagingResult<WfMasterRequestDto> GetAll(RequestSearchDto search) => Search<WfMasterRequestDto>(search);

        public Task<WfMasterRequestDto> GetDetails(int id) => Task.FromResult(FindDetails<WfMasterRequestDto>(id));

        public Task<WfMasterRequestDto> GetById(int id) => Task.FromResult(Find<WfMasterRequestDto>(id));

        /// <summary>
        /// Throws before Save when the detail is null, so no request reaches the base class without
        /// the data it asks to change.
        /// </summary>
        public Task SaveChangeEmployeeDataRequest(WfMasterRequestDto value, int id)
            => value.ChangeEmployeeDataRequestNavigations == null ? throw new BusinessException("The data to change is missing.") : Save(value, id);
    }
}
