/*
 * Extends the master request repository for general requests: every read adds the general request
 * row with its type, plus the parent request's general row and its type. Reads build on base
 * queries and end with FirstOrDefault or ToList, while Add, Edit and Remove only stage changes in
 * the shared context.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories.AdministrativeRequests
{
    public class GeneralRequestRepo : MasterRequestRepo, IGeneralRequestRepo
    {

        public GeneralRequestRepo(WorkflowContext context) : base(context)
            => _context = context;


        /// <summary>
        /// Stays an IQueryable, so callers can keep filtering or paging before the query runs.
        /// </summary>
        public IQueryable<WfMasterRequest> GetAll(RequestSearchModel search)
     => base.GetAll(search)
      .Include(p => p.GeneralsRequestNavigations)
            .ThenInclude(p => p.GeneralRequestTypeCodeNavigation)
            .Include(p => p.ParentRequestNavigation).ThenInclude(p => p.GeneralsRequestNavigations).ThenInclude(p => p.GeneralRequestTypeCodeNavigation);

        /// <summary>
        /// Uses the same includes as GetById but starts from GetMasterRequestWithOutSigById.
        /// </summary>
        public WfMasterRequest GetWithOutSigById(int id)
        => GetMasterRequestWithOutSigById(id)
            .Include(p => p.GeneralsRequestNavigations)
            .ThenInclude(p => p.GeneralRequestTypeCodeNavigation)
            .Include(p => p.ParentRequestNavigation).ThenInclude(p => p.GeneralsRequestNavigations).ThenInclude(p => p.GeneralRequestTypeCodeNavigation)
            .FirstOrDefault();
        public WfMasterRequest GetDetails(int id)
            => base.GetDetails(id)
            .Include(p => p.GeneralsRequestNavigations)
            .ThenInclude(p => p.GeneralRequestTypeCodeNavigation)
            .Include(p => p.ParentRequestNavigation).ThenInclude(p => p.GeneralsRequestNavigations).ThenInclude(p => p.GeneralRequestTypeCodeNavigation)
            .FirstOrDefault();
        public WfMasterRequest GetById(int id)
           => GetMasterRequestById(id)
           .Include(p => p.GeneralsRequestNavigations)
            .ThenInclude(p => p.GeneralRequestTypeCodeNavigation)
            .Include(p => p.ParentRequestNavigation).ThenInclude(p => p.GeneralsRequestNavigations).ThenInclude(p => p.GeneralRequestTypeCodeNavigation)
           .FirstOrDefault();

        public void Add(GeneralsRequest entity)
           => _context.GeneralsRequests.Add(entity);

        /// <summary>
        /// Looks up the stored row by MasterRequestCode, not by its own key, and copies the
        /// incoming values onto it.
        /// </summary>
        public void Edit(GeneralsRequest entity)
          => _context.Entry(_context.GeneralsRequests.Where(p => p.MasterRequestCode == entity.MasterRequestCode).FirstOrDefault()).CurrentValues.SetValues(entity);

        /// <summary>
        /// Takes the master request and removes its loaded general row, so the navigation must have
        /// been loaded first, for example through GetById.
        /// </summary>
        public void Remove(WfMasterRequest entity)
            => _context.GeneralsRequests.Remove(entity.GeneralsRequestNavigations);

        /// <summary>
        /// Runs the query at once and returns every matching master request, or an empty list when
        /// none match.
        /// </summary>
        public List<WfMasterRequest> CheckRequest(int RequestTypeCode)
        => GetMasterRequestByRequestType(RequestTypeCode)
        .Include(p => p.GeneralsRequestNavigations)
            .ThenInclude(p => p.GeneralRequestTypeCodeNavigation)
            .Include(p => p.ParentRequestNavigation).ThenInclude(p => p.GeneralsRequestNavigations).ThenInclude(p => p.GeneralRequestTypeCodeNavigation).ToList();
    }
}
