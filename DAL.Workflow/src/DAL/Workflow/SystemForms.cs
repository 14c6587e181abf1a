using DAL.Workflow.Entities;

namespace DAL.Workflow
{
    /// <summary>The ERP's menu codes of the forms the controllers log against.</summary>
    public enum SystemForms
    {
        Overtime_Request_Details = 64,
        Overtime_Request_Final_Signature_Details = 66,
        Medical_Inquiry_Contract_Request_Details = 71,
        MedicalInsuranceRequestDetails = 72
    }

    /// <summary>The request type codes under the names the controllers use.</summary>
    public static class SystemCode
    {
        public const int MedicalInsuranceRequest = RequestTypes.MedicalInsuranceRequest;
    }
}
