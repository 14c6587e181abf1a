/*
 * Shows the signing route a request of a given type by the employee would take, from the same
 * GetTrackSteps used when final signatures are opened. Each step keeps its number and signer and
 * gets the signer's employee name, looked up by user code in one query per step. A signer with no
 * employee row gets a null name.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Models.Workflow.BasicData.Dto;
using System.Linq;

namespace BLL.Workflow.AppServices.BasicData
{
    public class WfEmployeeTrackAppService : WorkflowAppService, IWfEmployeeTrackAppService
    {
        public WfEmployeeTrackAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>The steps a request of this type by the employee would be signed along; overload-budget steps only when asked.</summary>
        public WfEmpTrackGetCustomDto GetEmployeeTrack(int employeeCode, int requestTypeCode, bool isOverloadBudget)
            => new WfEmpTrackGetCustomDto
            {
                EmployeeCode = employeeCode,
                RequestTypeCode = requestTypeCode,
                Steps = GetTrackSteps(employeeCode, requestTypeCode, isOverloadBudget).Select(step => new WfEmpTrackDto
                {
                    StepNumber = step.StepNumber,
                    SignerUserCode = step.SignerUserCode,
                    SignerName = UnitOfWork.Query<Employee>().Where(p => p.UserCode == step.SignerUserCode).Select(p => p.EmployeeName).FirstOrDefault()
                }).ToList()
            };
    }
}
