/*
 * Shows the track of a request filed about another employee, reusing the single-employee track
 * read.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.BasicData;
using DAL.Workflow;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow.AppServices.BasicData
{
    public class WfOtherEmployeeTrackAppService : WfEmployeeTrackAppService, IWfOtherEmployeeTrackAppService
    {
        public WfOtherEmployeeTrackAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>The track of a request that employeeCode files about another employee: the other employee's track.</summary>
        public WfEmpTrackGetCustomDto GetOtherEmployeeTrack(int employeeCode, int requestTypeCode, int otherCode, bool isOverloadBudget)
        {
            // The steps come from the other employee's track.
            var track = GetEmployeeTrack(otherCode, requestTypeCode, isOverloadBudget);
            // Only EmployeeCode is set back to the filer; the request type and the steps stay
            // those of the other employee.
            track.EmployeeCode = employeeCode;
            return track;
        }
    }
}
