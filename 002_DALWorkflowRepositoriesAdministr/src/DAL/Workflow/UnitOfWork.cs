using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace DAL.Workflow
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly WorkflowContext _context;

        public UnitOfWork(WorkflowContext context) => _context = context;

        public IQueryable<T> Query<T>() where T : class => _context.Set<T>().AsNoTracking();

        public int Save() => _context.SaveChanges();
    }
}
