using DAL.Workflow.ApplicationContext;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace DAL.Workflow
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly WorkflowContext _context;

        public UnitOfWork(WorkflowContext context)
        {
            _context = context;
            MasterRequests = new MasterRequestRepo(context);
            GeneralRequests = new GeneralRequestRepo(context);
        }

        public MasterRequestRepo MasterRequests { get; }
        public IGeneralRequestRepo GeneralRequests { get; }

        public IQueryable<T> Query<T>() where T : class => _context.Set<T>().AsNoTracking();

        public void Add<T>(T entity) where T : class => _context.Add(entity);

        public void Remove<T>(T entity) where T : class => _context.Remove(entity);

        public int Save() => _context.SaveChanges();
    }
}
