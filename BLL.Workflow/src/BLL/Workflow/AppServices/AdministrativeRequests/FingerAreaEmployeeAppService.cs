/*
 * Files requests tied to an employee's finger area through the shared request base class. It saves
 * from a WfMasterRequestDto and reads the detail with its finger area for signing. The repository
 * loads the finger area of each detail, so the signature DTO can show it.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class FingerAreaEmployeeAppService : RequestAppService<WfMasterRequestDto>, IFingerAreaEmployeeAppService
    {
        public FingerAreaEmployeeAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.FingerAreaEmployeeRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.FingerAreaEmployeeRequestNavigations.FingerAreaNavigation);

        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
            => UnitOfWork.Update(stored.FingerAreaEmployeeRequestNavigations, changed.FingerAreaEmployeeRequestNavigations);

        /// <summary>
        /// The id given to Save is taken from value.MasterRequestCode instead of a separate
        /// argument.
        /// </summary>
        public Task SaveFingerAreaEmployeeRequest(WfMasterRequestDto value) => Save(value, value.MasterRequestCode);

        public FingerAreaEmpDataSignatureDto GetFingerAreaEmployeeRequestSign(int id) => FindDetails<FingerAreaEmpDataSignatureDto>(id);
    }
}
