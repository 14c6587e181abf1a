/*
 * Reads and stages changes for employee delegation requests, which hang off master workflow
 * requests in the shared WorkflowContext. Lookups return a master request with its delegation rows
 * loaded, or map a delegation id back to its master code. Add and Remove only mark entities in the
 * context, so they take effect when that context is saved.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories.AdministrativeRequests
{
    public class EmployeeDelegationRequestRepo : MasterRequestRepo, IEmployeeDelegationRequestRepo
    {
        public EmployeeDelegationRequestRepo(WorkflowContext context) : base(context)
            => _context = context;


        public WfMasterRequest GetById(int id)
          => GetMasterRequestById(id)
          .Include(p => p.EmployeeDelegationRequestNavigations)
          .FirstOrDefault();



        /// <summary>
        /// Queries WfMasterRequests directly rather than through GetMasterRequestById, matching on
        /// MasterRequestCode, and returns null when no request has that code.
        /// </summary>
        public WfMasterRequest GetEmployeeDelegationRequest(int id)
            => _context.WfMasterRequests
                .Include(p => p.EmployeeDelegationRequestNavigations)
                .Where(p => p.MasterRequestCode == id)
                .FirstOrDefault();

        public void Remove(EmployeeDelegationRequest entity)
        => _context.EmployeeDelegationRequests.Remove(entity);

        public void Add(EmployeeDelegationRequest entity)
        => _context.EmployeeDelegationRequests.Add(entity);
  /// <summary>
  /// Returns 0 when no delegation row has this id, since 0 is the default for int.
  /// </summary>
  public int GetMasterRequestCodeByDelegationId(int delegationId)
            => _context.EmployeeDelegationRequests
                .Where(p => p.DelegationId == delegationId)
                .Select(p => p.MasterRequestCode)
                .FirstOrDefault();
    }
}
