using System.Linq;

namespace DAL.Workflow
{
    public interface IUnitOfWork
    {
        IQueryable<T> Query<T>() where T : class;
        int Save();
    }
}
