/*
 * Task force requests built on the generic detail request base, with the task's employee list
 * included when a request is loaded. An edit first applies the base detail edit and then replaces
 * the employee list as a whole.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using Models.Workflow.AdministrativeRequests.Dto;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public class TaskForceRequestAppService : DetailRequestAppService<WfTaskForceRequestSaveDto, WfTaskForceRequestSaveDto, TaskForceRequest>, ITaskForceRequestAppService
    {
        public TaskForceRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        protected override int RequestTypeCode => RequestTypes.TaskForceRequest;
        protected override IRequestRepo Repo => UnitOfWork.Requests(p => p.TaskForceRequestNavigations.Employees);
        protected override TaskForceRequest Detail(WfMasterRequest request) => request.TaskForceRequestNavigations;

        /// <summary>Writes the task's fields and replaces its employees with the edited ones.</summary>
        protected override void EditDetail(WfMasterRequest stored, WfMasterRequest changed)
        {
            // The base edit handles the task's own fields; the employee rows are handled
            // separately below.
            base.EditDetail(stored, changed);
            // Every stored employee row is marked for removal before the list is swapped, so no
            // old row survives the edit and the rows of the changed list take their place.
            stored.TaskForceRequestNavigations.Employees.ForEach(UnitOfWork.Remove);
            stored.TaskForceRequestNavigations.Employees = changed.TaskForceRequestNavigations.Employees;
        }
    }
}
