using DAL.Workflow.IRepositories.AdministrativeRequests;
using DAL.Workflow.Repositories;
using System.Linq;

namespace DAL.Workflow
{
    public interface IUnitOfWork
    {
        MasterRequestRepo MasterRequests { get; }
        IGeneralRequestRepo GeneralRequests { get; }
        IQueryable<T> Query<T>() where T : class;
        void Add<T>(T entity) where T : class;
        void Remove<T>(T entity) where T : class;
        int Save();
    }
}
