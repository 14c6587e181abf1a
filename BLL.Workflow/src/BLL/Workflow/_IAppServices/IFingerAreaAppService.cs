/*
 * Finger-area service covering check-point logs, regions, project units, log-ins to projects
 * during a day, and a check by Wi-Fi network name.
 */
using Models.Workflow;
using System;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices
{
    public interface IFingerAreaAppService
    {
        FingerAreaCheckPointLogDto AddFingerAreaCheckPointLog(FingerAreaCheckPointLogDto value, int actionBy, DateTime actionDate);
        /// <summary>
        /// Deletion takes only the log id, with no actor.
        /// </summary>
        void DeleteFingerAreaCheckPointLog(int fingerAreaLogId);
        FingerAreaRegionDto GetFingerAreaRegion(FingerAreaRegionDto value);
        List<FingerAreaUnitDto> GetFingerAreaUnitByProjectCode(int fingerAreaProjectsCode);
        List<FingerAreaCheckPointLogDto> GetEmployeeFingerAreaPoint(int? employeeCode, string sectionCode, DateTime? srchFromDate, DateTime? srchToDate);
        /// <summary>
        /// Returns an int, unlike AddFingerAreaCheckPointLog, which returns a DTO.
        /// </summary>
        int SaveFingerAreaLogInProjects(FingerAreaLogInProjectDto value, int actionBy);
        List<FingerAreaLogInProjectDto> GetFingerAreaLogInDuringDay(int? employeeCode, DateTime? date);
        /// <summary>
        /// Answers from the network name string alone.
        /// </summary>
        bool CheckIsLogInFromWifiNetwork(string wifiNetworkName);
    }
}
