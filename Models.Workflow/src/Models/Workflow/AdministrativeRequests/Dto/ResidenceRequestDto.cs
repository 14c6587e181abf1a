/*
 * A residence request's detail and the DTOs that carry it when filed and shown, the lookups for
 * residence type and TypeResidencyFee, an employee search by division, and the filing form. The
 * form also carries a ResidenceNumber and its expiry date beside the lookups, and the validator
 * checks only the two chosen lookups.
 */
using FluentValidation;
using System;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ResidenceRequestDto
    {
        public int ResidenceTypeId { get; set; }
        public string ResidenceTypeName { get; set; }
        public int TypeResidencyFeeId { get; set; }
        public string TypeResidencyFeeName { get; set; }
        public string ResidenceNumber { get; set; }
    }

    public class WfResidenceRequestSaveDto : WfMasterRequestSaveDto
    {
        public ResidenceRequestDto ResidenceRequestNavigations { get; set; }
    }

    public class WfResidenceRequestOutPutDto : WfMasterRequestDto
    {
        public ResidenceRequestDto ResidenceRequestNavigations { get; set; }
    }

    public class ResidenceTypeDto : LookupDto { }

    public class TypeResidencyFeeDto : LookupDto { }

    /// <summary>Employees of a division (the caller's section when none is given) concerned by a residence type.</summary>
    public class SearchEmployeeResidenceDto
    {
        /// <summary>
        /// Nullable: when no division is given the caller's section is searched instead.
        /// </summary>
        public int? DivisionCode { get; set; }
        public int ResidenceTypeId { get; set; }
    }

    /// <summary>
    /// One employee found by that search, with the residence number and its expiry date, which may
    /// be null.
    /// </summary>
    public class EmployeeResidenceDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string ResidenceNumber { get; set; }
        public DateTime? ExpiryDate { get; set; }
    }

    /// <summary>
    /// The filing form's data: the residence number and expiry date already on record, which may be
    /// null, and the two lookups to choose from.
    /// </summary>
    public class ResidenceRequestAllCommonDto : RequestsAllCommonDto
    {
        public string ResidenceNumber { get; set; }
        public DateTime? ResidenceExpiryDate { get; set; }
        public List<ResidenceTypeDto> ResidenceTypes { get; set; }
        public List<TypeResidencyFeeDto> TypeResidencyFees { get; set; }
    }

    public class ResidenceRequestValidator : AbstractValidator<ResidenceRequestDto>
    {
        public ResidenceRequestValidator()
        {
            // Both ids reject 0, the int default, so a detail with either lookup left unchosen
            // fails.
            RuleFor(p => p.ResidenceTypeId).GreaterThan(0);
            RuleFor(p => p.TypeResidencyFeeId).GreaterThan(0);
        }
    }
}
