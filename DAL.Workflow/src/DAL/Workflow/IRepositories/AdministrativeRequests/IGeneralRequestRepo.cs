/*
 * Extends the shared request reads with adding and editing general request rows, and with a lookup
 * of master requests by request type.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using System.Collections.Generic;

namespace DAL.Workflow.IRepositories.AdministrativeRequests
{
    public interface IGeneralRequestRepo : IRequestRepo
    {
        void Add(GeneralsRequest entity);
        void Edit(GeneralsRequest entity);
        List<WfMasterRequest> CheckRequest(int RequestTypeCode);
    }
}
