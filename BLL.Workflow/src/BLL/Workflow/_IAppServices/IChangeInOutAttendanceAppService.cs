/*
 * Reads raw time check rows filtered by employee, section and nullable dates, and writes an edited
 * list back for an actor, returning an int.
 */
using DAL.Workflow.Models;
using System;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    public interface IChangeInOutAttendanceAppService
    {
        List<TimeCheckPureModel> GetTimeCheckInOutPureData(int actionBy, int? employeeCode, string sectionCode, DateTime? srchFromDate, DateTime? srchToDate);
        int UpdateTimeCheckInOutPureData(List<TimeCheckPureModel> listTimeCheckPure, int actionBy);
    }
}
