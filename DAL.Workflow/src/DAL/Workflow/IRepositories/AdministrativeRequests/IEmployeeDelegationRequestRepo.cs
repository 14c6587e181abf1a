/*
 * Declares reads of delegation requests through their master request, adding and removing the
 * delegation row, and finding a master request code from a delegation id.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;

namespace DAL.Workflow.IRepositories.AdministrativeRequests
{
    public interface IEmployeeDelegationRequestRepo
    {
        WfMasterRequest GetById(int id);
        WfMasterRequest GetEmployeeDelegationRequest(int id);
        void Remove(EmployeeDelegationRequest entity);
        void Add(EmployeeDelegationRequest entity);
        int GetMasterRequestCodeByDelegationId(int delegationId);
    }
}
