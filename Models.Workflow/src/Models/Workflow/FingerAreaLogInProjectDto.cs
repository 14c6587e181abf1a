/*
 * Records an employee's log-in to a project unit, with a unit lookup and a validator.
 */
using FluentValidation;
using System;

namespace Models.Workflow
{
    public class FingerAreaLogInProjectDto
    {
        public int FingerAreaLogInProjectId { get; set; }
        public int EmployeeCode { get; set; }
        public int FingerAreaProjectsCode { get; set; }
        public string FingerAreaProjectName { get; set; }
        public int FingerAreaUnitCode { get; set; }
        public string FingerAreaUnitName { get; set; }
        public DateTime LogInDate { get; set; }
    }

    public class FingerAreaUnitDto : LookupDto { }

    public class FingerAreaLogsValidator : AbstractValidator<FingerAreaLogInProjectDto>
    {
        public FingerAreaLogsValidator()
        {
            RuleFor(p => p.EmployeeCode).GreaterThan(0);
            RuleFor(p => p.FingerAreaProjectsCode).GreaterThan(0);
            RuleFor(p => p.FingerAreaUnitCode).GreaterThan(0);
            // Each code must be above zero and LogInDate must be set. The names are not checked,
            // so the codes and date alone decide validity.
            RuleFor(p => p.LogInDate).NotEmpty();
        }
    }
}
