/*
 * Records location punches and project log-ins for finger areas, which are circles given by a
 * center latitude, longitude and radius in meters. AreaAt matches a punch or a region query to an
 * area. It loads every area that has all three values, measures the haversine Distance to each,
 * and keeps the nearest one whose radius holds the point. Other methods delete and filter punches,
 * check a project's units, list a day's log-ins and match a Wi-Fi network name.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using SharedKernel.Global;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    public class FingerAreaAppService : WorkflowAppService, IFingerAreaAppService
    {
        /// <summary>
        /// The mean Earth radius, so Distance yields meters, the unit RadiusMeters is compared in.
        /// </summary>
        private const double EarthRadiusMeters = 6371000;

        public FingerAreaAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>Records the punch with the finger area its position lies in, if any.</summary>
        public FingerAreaCheckPointLogDto AddFingerAreaCheckPointLog(FingerAreaCheckPointLogDto value, int actionBy, DateTime actionDate)
        {
            var log = Mapper.Map<FingerAreaCheckPointLog>(value);
            // A punch outside every area is still stored, with no area id; where circles overlap,
            // the nearest center wins.
            log.FingerAreaId = AreaAt(value.Latitude, value.Longitude)?.Id;
            log.CreatedBy = actionBy;
            log.CreationDate = actionDate;
            UnitOfWork.Add(log);
            // Save comes before the re-read so the row exists to be found by its id; it is
            // returned with its employee and area loaded through Logs.
            UnitOfWork.Save();
            return Mapper.Map<FingerAreaCheckPointLogDto>(Logs().First(p => p.FingerAreaLogId == log.FingerAreaLogId));
        }

        public void DeleteFingerAreaCheckPointLog(int fingerAreaLogId)
        {
            // A missing id throws instead of reaching Remove.
            UnitOfWork.Remove(UnitOfWork.Query<FingerAreaCheckPointLog>().FirstOrDefault(p => p.FingerAreaLogId == fingerAreaLogId)
                ?? throw new BusinessException("The check-point log was not found."));
            UnitOfWork.Save();
        }

        /// <summary>The finger area the position lies in, none when it lies in no area.</summary>
        public FingerAreaRegionDto GetFingerAreaRegion(FingerAreaRegionDto value)
        {
            var area = AreaAt(value.Latitude, value.Longitude);
            // No match returns null; a match fills in the id and name on the given object and
            // returns that same object.
            if (area == null)
                return null;
            value.FingerAreaId = area.Id;
            value.FingerAreaName = area.Name;
            return value;
        }

        public List<FingerAreaUnitDto> GetFingerAreaUnitByProjectCode(int fingerAreaProjectsCode)
            => UnitOfWork.Query<FingerAreaUnit>().Where(p => p.FingerAreaProjectsCode == fingerAreaProjectsCode).OrderBy(p => p.Id)
                .Select(p => new FingerAreaUnitDto { Id = p.Id, Name = p.Name }).ToList();

        /// <summary>The punches of the employee, or of the section's employees, between the two days.</summary>
        public List<FingerAreaCheckPointLogDto> GetEmployeeFingerAreaPoint(int? employeeCode, string sectionCode, DateTime? srchFromDate, DateTime? srchToDate)
        {
            // Section text that is empty or not a number drops the section filter rather than
            // failing.
            var section = int.TryParse(sectionCode, out var code) ? code : (int?)null;
            // The to-date bound is the next midnight, exclusive, so punches at any time on the
            // to-date count; the from-date is cut to its midnight.
            return Mapper.Map<List<FingerAreaCheckPointLogDto>>(Logs()
                .WhereIf(employeeCode.HasValue, p => p.EmployeeCode == employeeCode)
                .WhereIf(section.HasValue, p => p.EmployeeCodeNavigation.SectionCode == section)
                .WhereIf(srchFromDate.HasValue, p => p.LogDate >= srchFromDate.Value.Date)
                .WhereIf(srchToDate.HasValue, p => p.LogDate < srchToDate.Value.Date.AddDays(1))
                .OrderBy(p => p.LogDate).ToList());
        }

        public int SaveFingerAreaLogInProjects(FingerAreaLogInProjectDto value, int actionBy)
        {
            // Refuses a unit that belongs to another project or to no project.
            if (!UnitOfWork.Query<FingerAreaUnit>().Any(p => p.Id == value.FingerAreaUnitCode && p.FingerAreaProjectsCode == value.FingerAreaProjectsCode))
                throw new BusinessException("The unit is not a unit of the project.");
            var logIn = Mapper.Map<FingerAreaLogInProject>(value);
            logIn.CreatedBy = actionBy;
            UnitOfWork.Add(logIn);
            UnitOfWork.Save();
            return logIn.FingerAreaLogInProjectId;
        }

        /// <summary>The log-ins in projects on the day (today when none is given).</summary>
        public List<FingerAreaLogInProjectDto> GetFingerAreaLogInDuringDay(int? employeeCode, DateTime? date)
        {
            // The window runs from midnight of the day up to, but not including, the next
            // midnight.
            var day = (date ?? DateTime.Today).Date;
            return Mapper.Map<List<FingerAreaLogInProjectDto>>(UnitOfWork.Query<FingerAreaLogInProject>()
                .Include(p => p.FingerAreaProjectNavigation).Include(p => p.FingerAreaUnitNavigation)
                .WhereIf(employeeCode.HasValue, p => p.EmployeeCode == employeeCode)
                .Where(p => p.LogInDate >= day && p.LogInDate < day.AddDays(1))
                .OrderBy(p => p.LogInDate).ToList());
        }

        /// <summary>
        /// A null or empty name returns false without a query.
        /// </summary>
        public bool CheckIsLogInFromWifiNetwork(string wifiNetworkName)
            => !string.IsNullOrEmpty(wifiNetworkName) && UnitOfWork.Query<FingerArea>().Any(p => p.WifiNetworkName == wifiNetworkName);

        /// <summary>
        /// Shared by the punch reads, so each returned punch carries its employee and area.
        /// </summary>
        private IQueryable<FingerAreaCheckPointLog> Logs()
            => UnitOfWork.Query<FingerAreaCheckPointLog>().Include(p => p.EmployeeCodeNavigation).Include(p => p.FingerAreaNavigation);

        /// <summary>The nearest finger area whose circle holds the position.</summary>
        private FingerArea AreaAt(double latitude, double longitude)
            => UnitOfWork.Query<FingerArea>().Where(p => p.Latitude != null && p.Longitude != null && p.RadiusMeters != null).AsEnumerable()
                .Select(area => (area, distance: Distance(latitude, longitude, area.Latitude.Value, area.Longitude.Value)))
                .Where(p => p.distance <= p.area.RadiusMeters)
                .OrderBy(p => p.distance).Select(p => p.area).FirstOrDefault();

        /// <summary>Great-circle distance in meters (haversine).</summary>
        private static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            // Math's trigonometric functions take radians.
            static double Radians(double degrees) => degrees * Math.PI / 180;
            // Example: points 0.001 degrees of latitude apart on one meridian give an a of about
            // 7.6e-11, which the next line turns into about 111 meters.
            var a = Math.Pow(Math.Sin(Radians(lat2 - lat1) / 2), 2)
                + Math.Cos(Radians(lat1)) * Math.Cos(Radians(lat2)) * Math.Pow(Math.Sin(Radians(lon2 - lon1) / 2), 2);
            // The central angle, 2·asin(√a), times the radius gives the arc length.
            return 2 * EarthRadiusMeters * Math.Asin(Math.Sqrt(a));
        }
    }
}
