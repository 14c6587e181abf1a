/*
 * Lists request types as WfRequestTypeModel rows.
 */
using DAL.Workflow.Models;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    public interface IRequestTypeAppService
    {
        List<WfRequestTypeModel> GetRequestTypes();
    }
}
