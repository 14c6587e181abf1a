/*
 * Logs an employee's coordinates at a given time with an optional finger area, and validates the
 * employee and date.
 */
using FluentValidation;
using System;

namespace Models.Workflow
{
    public class FingerAreaCheckPointLogDto
    {
        public int FingerAreaLogId { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime LogDate { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Null when the log has no finger area; the coordinates have no range rule.
        /// </summary>
        public int? FingerAreaId { get; set; }
        public string FingerAreaName { get; set; }
    }

    public class FingerAreaCheckPointLogValidator : AbstractValidator<FingerAreaCheckPointLogDto>
    {
        public FingerAreaCheckPointLogValidator()
        {
            RuleFor(p => p.EmployeeCode).GreaterThan(0);
            RuleFor(p => p.LogDate).NotEmpty();
        }
    }
}
