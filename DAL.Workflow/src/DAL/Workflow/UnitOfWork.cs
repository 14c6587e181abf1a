/*
 * Hands out repositories and generic data helpers that all share one WorkflowContext, so whatever
 * they add, remove or change is written together by one Save.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using DAL.Workflow.Repositories;
using DAL.Workflow.Repositories.AdministrativeRequests;
using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;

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

        /// <summary>
        /// Builds a new RequestRepo on each call, whose reads include the given navigations.
        /// </summary>
        public RequestRepo Requests(params Expression<Func<WfMasterRequest, object>>[] details) => new RequestRepo(_context, details);

        /// <summary>
        /// Entities read here are not change-tracked, so editing them and then calling Save writes
        /// nothing.
        /// </summary>
        public IQueryable<T> Query<T>() where T : class => _context.Set<T>().AsNoTracking();

        public IQueryable<T> Tracked<T>() where T : class => _context.Set<T>();

        public void Add<T>(T entity) where T : class => _context.Add(entity);

        public void Remove<T>(T entity) where T : class => _context.Remove(entity);

        /// <summary>
        /// Copies stored's key values onto changed, then copies changed's property values onto the
        /// tracked stored entity, so the key never changes; nothing is written until Save.
        /// </summary>
        public void Update<T>(T stored, T changed) where T : class
        {
            var entry = _context.Entry(stored);
            foreach (var key in entry.Metadata.FindPrimaryKey().Properties)
                key.PropertyInfo.SetValue(changed, key.PropertyInfo.GetValue(stored));
            entry.CurrentValues.SetValues(changed);
        }

        public int Save() => _context.SaveChanges();
    }
}
