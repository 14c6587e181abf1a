/*
 * Creates, edits, queries and deletes follow requests, each of which may carry one vacation or one
 * resignation detail row. Edit copies incoming values onto the tracked row and its matching
 * detail, GetAll builds an untracked filtered query, and Remove marks the details before the
 * parent. The repository owns its WorkflowContext and disposes it, and writes are only staged
 * until that context is saved.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using SST.ExtensionMethods;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories.AdministrativeRequests
{
    public class FollowRequestRepo : IFollowRequestRepo
    {
        protected WorkflowContext _context;
        public FollowRequestRepo(WorkflowContext context)
            => _context = context;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the context once; clearing the field makes any later call return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (_context == null)
                return;

            _context.Dispose();
            _context = null;
        }


        public void Add(FollowRequest entity)
        {
            _context.FollowRequests.Add(entity);
        }

        public void Edit(FollowRequest entity)
        {
            // Loads the tracked row by code, and SingleOrDefault throws if two rows share that
            // code; SetValues then copies scalar values from the passed entity onto that row.
            var current = _context.FollowRequests.SingleOrDefault(c => c.FollowRequestCode == entity.FollowRequestCode);
            _context.Entry(current).CurrentValues.SetValues(entity);

            // A child row is updated, or added when there is none yet, only when the type code
            // matches: vacation or resignation. The child key is set to the parent's code so that SetValues keeps it
            // pointing at the same row.
            if (entity.FollowVacationRequests != null && entity.RequestTypeCode == RequestTypes.VacationRequest)
            {
                var currentDetail = _context.FollowVacationRequest.SingleOrDefault(p => p.FollowRequestCode == entity.FollowRequestCode);
                entity.FollowVacationRequests.FollowRequestCode = entity.FollowRequestCode;
                if (currentDetail == null)
                    _context.FollowVacationRequest.Add(entity.FollowVacationRequests);
                else
                    _context.Entry(currentDetail).CurrentValues.SetValues(entity.FollowVacationRequests);
            }
            if (entity.FollowResignationRequests != null && entity.RequestTypeCode == RequestTypes.ResignationRequest)
            {
                var currentDetail = _context.FollowResignationRequest.SingleOrDefault(p => p.FollowRequestCode == entity.FollowRequestCode);
                entity.FollowResignationRequests.FollowRequestCode = entity.FollowRequestCode;
                if (currentDetail == null)
                    _context.FollowResignationRequest.Add(entity.FollowResignationRequests);
                else
                    _context.Entry(currentDetail).CurrentValues.SetValues(entity.FollowResignationRequests);
            }

        }

        /// <summary>
        /// Applies the type and employee filters, then the closed flag, then the three flags. With
        /// all three flags false, only rows having all three false remain. Otherwise a row is kept
        /// when it has a flag that was asked for: for example, salaryAdvanceRequired true with the
        /// others false keeps only rows whose SalaryAdvanceRequired is true, whatever their visa
        /// and air ticket values. Results are not tracked, so changes to them are not saved through
        /// this context.
        /// </summary>
        public IQueryable<FollowRequest> GetAll(int? requestTypeCode, int? employeeCode, bool salaryAdvanceRequired,bool visaRequired,bool airTicketRequired, bool isClosed)
        {


            IQueryable<FollowRequest> query = _context.FollowRequests
                .Include(x => x.FollowVacationRequests)
                .Include(x => x.FollowResignationRequests)
                .Include(x => x.RequestTypeNavigation)
                .WhereIf(requestTypeCode.HasValue, p => p.RequestTypeCode == requestTypeCode).
                            WhereIf(employeeCode.HasValue, p => p.EmployeeCode == employeeCode)
                .Where(p => p.SalaryAdvanceRequired == salaryAdvanceRequired || p.VisaRequired == visaRequired || p.AirTicketRequired == airTicketRequired)
                .Where(p => p.IsClosed == isClosed).AsNoTracking();

            if(salaryAdvanceRequired==false && visaRequired == false && airTicketRequired == false)
            {
                query=query.Where(p =>  p.SalaryAdvanceRequired == false && p.VisaRequired == false && p.AirTicketRequired == false );
            }
            else
            {
                query=query.Where(p => (salaryAdvanceRequired && p.SalaryAdvanceRequired) || (visaRequired && p.VisaRequired) || (airTicketRequired && p.AirTicketRequired));
            }

            return query;

        }
        /// <summary>
        /// Returns the tracked request with both detail rows loaded, or null; SingleOrDefault
        /// throws if the code is duplicated.
        /// </summary>
        public FollowRequest GetById(int id)

            => _context.FollowRequests
                .Include(x => x.FollowVacationRequests)
                .Include(x => x.FollowResignationRequests)
                .Where(p => p.FollowRequestCode == id).SingleOrDefault();

        /// <summary>
        /// Detail rows are marked before the parent. Only one branch runs: a resignation detail is
        /// marked only when no vacation detail is loaded, and details that were not loaded on the
        /// entity are not marked here.
        /// </summary>
        public void Remove(FollowRequest entity)
        {
            if (entity.FollowVacationRequests != null)
            {
                _context.FollowVacationRequest.RemoveRange(entity.FollowVacationRequests);
            }
            else if (entity.FollowResignationRequests != null)
            {
                _context.FollowResignationRequest.RemoveRange(entity.FollowResignationRequests);
            }
            _context.FollowRequests.Remove(entity);
        }
    }
}
