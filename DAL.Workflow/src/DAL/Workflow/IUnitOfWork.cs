using DAL.Workflow.IRepositories.AdministrativeRequests;
using DAL.Workflow.Entities;
using DAL.Workflow.Repositories;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace DAL.Workflow
{
    public interface IUnitOfWork
    {
        MasterRequestRepo MasterRequests { get; }
        IGeneralRequestRepo GeneralRequests { get; }
        /// <summary>The reads of a request type without a repository of its own, loading the given detail navigations.</summary>
        RequestRepo Requests(params Expression<Func<WfMasterRequest, object>>[] details);
        IQueryable<T> Query<T>() where T : class;
        /// <summary>Rows whose changes Save writes.</summary>
        IQueryable<T> Tracked<T>() where T : class;
        void Add<T>(T entity) where T : class;
        void Remove<T>(T entity) where T : class;
        /// <summary>Copies the values of changed onto the stored row, keeping the stored row's key.</summary>
        void Update<T>(T stored, T changed) where T : class;
        int Save();
    }
}
