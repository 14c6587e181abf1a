using System;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>A request about the employee's residence permit: to issue one or to renew the one he holds.</summary>
    public class ResidenceRequest
    {
        public int MasterRequestCode { get; set; }
        public int ResidenceTypeId { get; set; }
        public int TypeResidencyFeeId { get; set; }
        public string ResidenceNumber { get; set; }

        public ResidenceType ResidenceTypeNavigation { get; set; }
        public TypeResidencyFee TypeResidencyFeeNavigation { get; set; }
    }

    /// <summary>
    /// What the request does to the permit. A renewal concerns employees who hold a permit; issuing a new one
    /// is not in the yearly renewals' budget and goes along the track's over-budget steps too.
    /// </summary>
    public class ResidenceType : Lookup
    {
        public bool IsRenewal { get; set; }
    }

    /// <summary>Who bears the residency fees.</summary>
    public class TypeResidencyFee : Lookup { }

    /// <summary>The ERP's record of the residence permit an employee holds.</summary>
    public class EmployeeResidence
    {
        public int EmployeeCode { get; set; }
        public string ResidenceNumber { get; set; }
        public DateTime ExpiryDate { get; set; }
    }
}
