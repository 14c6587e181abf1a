/*
 * Declares storage of HR follow-ups: add, edit, remove, fetch by code, and a filtered query.
 * Implementations must be disposable.
 */
using DAL.Workflow.Entities;
using System;
using System.Linq;

namespace DAL.Workflow.IRepositories.AdministrativeRequests
{
    public interface IFollowRequestRepo : IDisposable
    {
        void Add(FollowRequest entity);
        void Edit(FollowRequest entity);
        /// <summary>
        /// Type and employee can be passed as null, but every call must give a value for each of
        /// the four flags.
        /// </summary>
        IQueryable<FollowRequest> GetAll(int? requestTypeCode, int? employeeCode, bool salaryAdvanceRequired, bool visaRequired, bool airTicketRequired, bool isClosed);
        FollowRequest GetById(int id);
        void Remove(FollowRequest entity);
    }
}
