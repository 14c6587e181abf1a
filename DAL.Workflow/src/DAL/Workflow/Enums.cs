namespace DAL.Workflow
{
    public static class Enums
    {
        /// <summary>The ERP menu codes the controllers log under.</summary>
        public enum Menu
        {
            ResignationRequest = 146,
            ResignationRequestSignature = 147,
            DisclaimerRequestSignature = 148,
            BackToWorkRequest = 151,
            ChangeEmployeeDataRequest = 492,
            ResidenceRequests = 73
        }
    }
}
