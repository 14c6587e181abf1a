/*
 * Builds Entity Framework Core queries over master requests for the repositories of each request
 * type. Every query starts from the virtual Requests, so a subclass that overrides it, as
 * RequestRepo does to add includes, changes all of them at once. The three search queries share
 * the private Search, which applies the optional filters of a RequestSearchModel; each then adds
 * its own condition on the searching user. Every method returns IQueryable, so nothing runs until
 * the caller enumerates, and callers may add clauses first.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SST.ExtensionMethods;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    /// <summary>The master-request queries every request type's repository builds on.</summary>
    public class MasterRequestRepo
    {
        /// <summary>
        /// Protected so subclasses work on the same context; RequestRepo removes entities through
        /// it.
        /// </summary>
        protected WorkflowContext _context;

        public MasterRequestRepo(WorkflowContext context) => _context = context;

        /// <summary>The master requests every read starts from.</summary>
        protected virtual IQueryable<WfMasterRequest> Requests => _context.WfMasterRequests;

        /// <summary>The requests the searching user filed, is the employee of, or signs, filtered by the search fields.</summary>
        public IQueryable<WfMasterRequest> GetAll(RequestSearchModel search)
            => Search(search).Where(p => p.CreatedBy == search.SrchUserId
                || p.EmployeeCodeNavigation.UserCode == search.SrchUserId
                || p.WfMasterRequestsSignatures.Any(s => s.UserCode == search.SrchUserId));

        /// <summary>Requests still in progress whose current step waits for the searching user.</summary>
        public IQueryable<WfMasterRequest> GetWaitingForSigner(RequestSearchModel search)
            => Search(search).Where(p => p.RequestStatus == WorkflowStatus.Waiting
                && p.WfMasterRequestsSignatures.Any(s => s.UserCode == search.SrchUserId && s.SignatureStatus == WorkflowStatus.Waiting));

        /// <summary>Requests the searching user has approved or rejected.</summary>
        public IQueryable<WfMasterRequest> GetSignedBy(RequestSearchModel search)
            => Search(search).Where(p => p.WfMasterRequestsSignatures.Any(s => s.UserCode == search.SrchUserId
                && (s.SignatureStatus == WorkflowStatus.Approved || s.SignatureStatus == WorkflowStatus.Rejected)));

        /// <summary>
        /// Filters on one MasterRequestCode; callers such as RequestRepo take FirstOrDefault, which
        /// gives null when no request has that code.
        /// </summary>
        public IQueryable<WfMasterRequest> GetMasterRequestById(int id)
            => GetMasterRequestWithOutSigById(id).Include(p => p.WfMasterRequestsSignatures);

        /// <summary>
        /// Loads the employee but not the signatures, and still goes through Requests, so a
        /// subclass's includes apply here too.
        /// </summary>
        public IQueryable<WfMasterRequest> GetMasterRequestWithOutSigById(int id)
            => Requests.Include(p => p.EmployeeCodeNavigation).Where(p => p.MasterRequestCode == id);

        /// <summary>
        /// Include(EmployeeCodeNavigation) is repeated before each ThenInclude because that is how
        /// EF Core loads several branches under one navigation; the repeated includes are merged
        /// into one.
        /// </summary>
        public IQueryable<WfMasterRequest> GetDetails(int id)
            => GetMasterRequestById(id)
                .Include(p => p.RequestTypeCodeNavigation)
                .Include(p => p.EmployeeCodeNavigation).ThenInclude(p => p.SectionCodeNavigation)
                .Include(p => p.EmployeeCodeNavigation).ThenInclude(p => p.PositionCodeNavigation)
                .Include(p => p.EmployeeCodeNavigation).ThenInclude(p => p.LocationCodeNavigation);

        public IQueryable<WfMasterRequest> GetMasterRequestByRequestType(int requestTypeCode)
            => Requests.Include(p => p.WfMasterRequestsSignatures).Where(p => p.RequestTypeCode == requestTypeCode);

        /// <summary>
        /// Each optional field is passed with its HasValue as the WhereIf condition. Dates compare
        /// as full DateTime values, both bounds inclusive, so a To of 31 March at midnight keeps a
        /// request dated exactly then but not one later that day. Results come newest code first.
        /// </summary>
        private IQueryable<WfMasterRequest> Search(RequestSearchModel search)
            => Requests
                .Include(p => p.EmployeeCodeNavigation)
                .Include(p => p.WfMasterRequestsSignatures)
                .WhereIf(search.SrchRequestType.HasValue, p => p.RequestTypeCode == search.SrchRequestType)
                .WhereIf(search.SrchEmployeeId.HasValue, p => p.EmployeeCode == search.SrchEmployeeId)
                .WhereIf(search.SrchStatus.HasValue, p => p.RequestStatus == search.SrchStatus)
                .WhereIf(search.SrchFromDate.HasValue, p => p.RequestDate >= search.SrchFromDate)
                .WhereIf(search.SrchToDate.HasValue, p => p.RequestDate <= search.SrchToDate)
                .OrderByDescending(p => p.MasterRequestCode);
    }
}
