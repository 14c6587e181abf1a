using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.AdministrativeRequests;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    internal static class RestDays
    {
        /// <summary>
        /// Whether the date is a rest day of the employee: the date an approved change of day off moved a rest day to,
        /// else a weekly day off that no approved change moved away.
        /// </summary>
        public static bool IsRestDay(IUnitOfWork unitOfWork, int employeeCode, DateTime date)
        {
            var moves = unitOfWork.Query<WfMasterRequest>()
                .Where(p => p.EmployeeCode == employeeCode && p.RequestTypeCode == RequestTypes.ChangeDayOffRequest && p.RequestStatus == WorkflowStatus.Approved)
                .Select(p => p.ChangeDayoffRequestNavigations)
                .Where(p => p.DayOffDate == date.Date || p.NewDayOffDate == date.Date)
                .ToList();
            if (moves.Any(p => p.NewDayOffDate == date.Date))
                return true;
            return moves.Count == 0
                && WeeklyRestDays(unitOfWork, employeeCode).Contains(date.DayOfWeek);
        }

        /// <summary>The employee's weekly rest days, else everybody's.</summary>
        public static List<DayOfWeek> WeeklyRestDays(IUnitOfWork unitOfWork, int? employeeCode)
        {
            var days = unitOfWork.Query<WeeklyRestDay>().Where(p => p.EmployeeCode == employeeCode).Select(p => p.Day).ToList();
            return days.Count > 0 ? days : unitOfWork.Query<WeeklyRestDay>().Where(p => p.EmployeeCode == null).Select(p => p.Day).ToList();
        }
    }
}
