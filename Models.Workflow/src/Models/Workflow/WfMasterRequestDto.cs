/*
 * Extends the shared request header with what a read returns: status, type, the employee's
 * section, position and location names, cancellation, the signature steps and one detail object
 * per request type. The validator checks the header code and hands the change-of-data detail to
 * its own validator.
 */
using FluentValidation;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Collections.Generic;

namespace Models.Workflow
{
    public class WfMasterRequestDto : WfMasterRequestSaveDto
    {
        public int RequestTypeCode { get; set; }
        public int RequestStatus { get; set; }
        public string EmployeeName { get; set; }
        public string SectionName { get; set; }
        public string PositionName { get; set; }
        public string LocationName { get; set; }
        public int? CancelledBy { get; set; }
        public DateTime? CancelDate { get; set; }
        public List<WfMasterRequestsSignatureDto> WfMasterRequestsSignatures { get; set; }
        public GeneralRequestDto GeneralsRequestNavigations { get; set; }
        public ChangeEmployeeDataRequestDto ChangeEmployeeDataRequestNavigations { get; set; }
        public FingerAreaEmployeeRequestDto FingerAreaEmployeeRequestNavigations { get; set; }
    }

    public class WfMasterRequestValidator : AbstractValidator<WfMasterRequestDto>
    {
        public WfMasterRequestValidator()
        {
            // The code must be positive only when EmployeeCode is 0; with EmployeeCode 5 and a
            // code of 0 the rule is skipped and the object passes.
            RuleFor(p => p.MasterRequestCode).GreaterThan(0).When(p => p.EmployeeCode == 0);
            RuleFor(p => p.ChangeEmployeeDataRequestNavigations).SetValidator(new ChangeEmployeeDataRequestValidator());
        }
    }
}
