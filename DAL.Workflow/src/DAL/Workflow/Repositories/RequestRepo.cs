using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace DAL.Workflow.Repositories
{
    /// <summary>The reads of a request type that has no repository of its own: the master queries with the type's detail loaded.</summary>
    public class RequestRepo : MasterRequestRepo, IRequestRepo
    {
        private readonly Expression<Func<WfMasterRequest, object>>[] _details;

        public RequestRepo(WorkflowContext context, Expression<Func<WfMasterRequest, object>>[] details) : base(context) => _details = details;

        protected override IQueryable<WfMasterRequest> Requests => _details.Aggregate(base.Requests, (query, detail) => query.Include(detail));

        public WfMasterRequest GetWithOutSigById(int id) => GetMasterRequestWithOutSigById(id).FirstOrDefault();

        WfMasterRequest IRequestRepo.GetDetails(int id) => GetDetails(id).FirstOrDefault();

        public WfMasterRequest GetById(int id) => GetMasterRequestById(id).FirstOrDefault();

        /// <summary>Removes the request; its detail rows go with it.</summary>
        public void Remove(WfMasterRequest entity) => _context.Remove(entity);
    }
}
