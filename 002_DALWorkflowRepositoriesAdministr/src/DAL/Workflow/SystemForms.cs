using DAL.Workflow.Entities;

namespace DAL.Workflow
{
    /// <summary>The menu codes of the request forms, as the controllers log them.</summary>
    public static partial class SystemForms
    {
        public const int Medical_Inquiry_Contract_Request_Details = 71;
        public const int MedicalInsuranceRequestDetails = 72;
    }

    /// <summary>The request type codes under the names the controllers use.</summary>
    public static partial class SystemCode
    {
        public const int MedicalInsuranceRequest = RequestTypes.MedicalInsuranceRequest;
    }
}
