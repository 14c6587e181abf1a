/*
 * A task force request's detail with its validator, nested inside it, and the save DTO that
 * carries the detail on a master request.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class TaskForceRequestDto
    {
        public string TaskDescription { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public List<int> EmployeeCodes { get; set; }

        /// <summary>
        /// Nested, so its full name is TaskForceRequestDto.TaskForceRequestValidator.
        /// </summary>
        public class TaskForceRequestValidator : AbstractValidator<TaskForceRequestDto>
        {
            public TaskForceRequestValidator()
            {
                RuleFor(p => p.TaskDescription).NotEmpty();
                RuleFor(p => p.FromDate).NotEmpty();
                // Inclusive: a task that starts and ends on the same day passes.
                RuleFor(p => p.ToDate).GreaterThanOrEqualTo(p => p.FromDate);
                // Fails for a null list and for an empty one, so at least one employee code is
                // needed.
                RuleFor(p => p.EmployeeCodes).NotEmpty();
            }
        }
    }

    public class WfTaskForceRequestSaveDto : WfMasterRequestDto
    {
        public TaskForceRequestDto TaskForceRequestNavigations { get; set; }
    }
}
