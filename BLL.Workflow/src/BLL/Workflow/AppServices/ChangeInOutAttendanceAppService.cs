/*
 * Lists and corrects raw punch rows (TimeCheckPure) under one visibility rule, VisibleEmployees.
 * That rule covers the user's own employee row plus every employee whose requests the user signs,
 * either named in a track or in a section a track covers without naming anyone. Listing joins
 * punches to that set after optional employee, section and date filters. Correcting loads the
 * requested rows through the same set and refuses the whole batch when any is missing.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using SharedKernel.Global;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    /// <summary>Raw punches as the caller may see them: his own and those of the employees whose requests he signs.</summary>
    public class ChangeInOutAttendanceAppService : WorkflowAppService, IChangeInOutAttendanceAppService
    {
        public ChangeInOutAttendanceAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        public List<TimeCheckPureModel> GetTimeCheckInOutPureData(int actionBy, int? employeeCode, string sectionCode, DateTime? srchFromDate, DateTime? srchToDate)
        {
            // A section code that is not a number is ignored rather than rejected: "abc" means no
            // section filter.
            var section = int.TryParse(sectionCode, out var code) ? code : (int?)null;
            var employees = VisibleEmployees(actionBy)
                .WhereIf(employeeCode.HasValue, p => p.EmployeeCode == employeeCode)
                .WhereIf(section.HasValue, p => p.SectionCode == section);
            // Dates compare by whole day: a to-date of 10 March at any hour becomes < 11 March
            // 00:00, so all of the 10th counts. Sorting happens in memory after the join.
            return UnitOfWork.Query<TimeCheckPure>()
                .WhereIf(srchFromDate.HasValue, p => p.CheckDate >= srchFromDate.Value.Date)
                .WhereIf(srchToDate.HasValue, p => p.CheckDate < srchToDate.Value.Date.AddDays(1))
                .Join(employees, p => p.EmployeeCode, p => p.EmployeeCode, (p, e) => new TimeCheckPureModel
                {
                    TimeCheckPureId = p.TimeCheckPureId,
                    EmployeeCode = p.EmployeeCode,
                    EmployeeName = e.EmployeeName,
                    CheckDate = p.CheckDate,
                    CheckTime = p.CheckTime,
                    CheckType = p.CheckType
                })
                .AsEnumerable().OrderBy(p => p.CheckDate).ThenBy(p => p.EmployeeCode).ThenBy(p => p.CheckTime).ToList();
        }

        /// <summary>Corrects the day, time and kind of each punch; all or none, and only punches the caller may see. Answers how many were corrected.</summary>
        public int UpdateTimeCheckInOutPureData(List<TimeCheckPureModel> listTimeCheckPure, int actionBy)
        {
            // The list may hold an id more than once.
            var ids = listTimeCheckPure.Select(p => p.TimeCheckPureId).ToList();
            var visible = VisibleEmployees(actionBy).Select(p => p.EmployeeCode).ToList();
            var stored = UnitOfWork.Tracked<TimeCheckPure>().Where(p => ids.Contains(p.TimeCheckPureId) && visible.Contains(p.EmployeeCode)).ToList();
            // Compared with the distinct count so repeats do not fail the check. Example: ids [5,
            // 5, 7] give 2 distinct, so both rows must be found and visible.
            if (stored.Count != ids.Distinct().Count())
                throw new BusinessException("Some of the records were not found or may not be corrected by this user.");
            foreach (var row in stored)
            {
                // When an id appears more than once, the last entry wins.
                var changed = listTimeCheckPure.Last(p => p.TimeCheckPureId == row.TimeCheckPureId);
                row.CheckDate = changed.CheckDate;
                row.CheckTime = changed.CheckTime;
                row.CheckType = changed.CheckType;
            }
            // One save after every row is set, and only after the check passed, so either all rows
            // change or none do.
            UnitOfWork.Save();
            return stored.Count;
        }

        /// <summary>
        /// Returns a query rather than a list, so callers can fold it into their own queries.
        /// </summary>
        private IQueryable<Employee> VisibleEmployees(int userCode)
        {
            // A track row with a null EmployeeCode covers the whole section named on it.
            var tracks = UnitOfWork.Query<WfEmpTrack>().Where(p => p.SignerUserCode == userCode);
            return UnitOfWork.Query<Employee>().Where(e => e.UserCode == userCode
                || tracks.Any(t => t.EmployeeCode == e.EmployeeCode || (t.EmployeeCode == null && t.SectionCode == e.SectionCode)));
        }
    }
}
