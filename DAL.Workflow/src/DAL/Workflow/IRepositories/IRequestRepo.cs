using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using System.Linq;

namespace DAL.Workflow.IRepositories
{
    /// <summary>The reads of one request type, with its detail row, and the removal of that row.</summary>
    public interface IRequestRepo
    {
        IQueryable<WfMasterRequest> GetAll(RequestSearchModel search);
        WfMasterRequest GetWithOutSigById(int id);
        WfMasterRequest GetDetails(int id);
        WfMasterRequest GetById(int id);
        void Remove(WfMasterRequest entity);
    }
}
