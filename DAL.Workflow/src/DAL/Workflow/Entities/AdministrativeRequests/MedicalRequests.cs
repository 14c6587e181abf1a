namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>A request for a medical referral under the insurance contract.</summary>
    public class MedicalInquiryRequest
    {
        public int MasterRequestCode { get; set; }
        public string HospitalName { get; set; }
        public string InquiryDetails { get; set; }
    }

    /// <summary>A request to add the employee, or one of his dependants, to the medical insurance.</summary>
    public class MedicalInsuranceRequest
    {
        public int MasterRequestCode { get; set; }
        public string InsuredName { get; set; }
        public int MedicalInsuranceRelationId { get; set; }

        public MedicalInsuranceRelation MedicalInsuranceRelationNavigation { get; set; }
    }

    /// <summary>Who the insured person is to the employee (the employee himself, spouse, child ...).</summary>
    public class MedicalInsuranceRelation : Lookup { }
}
