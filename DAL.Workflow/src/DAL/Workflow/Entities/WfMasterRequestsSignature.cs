using System;

namespace DAL.Workflow.Entities
{
    /// <summary>A step of a track of signatures: its signer, its place, and how it was signed.</summary>
    public abstract class SignatureStep
    {
        public int SignatureCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int UserCode { get; set; }
        public int StepNumber { get; set; }
        public int? SignatureStatus { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string Notes { get; set; }
    }

    /// <summary>One approval step of a request.</summary>
    public class WfMasterRequestsSignature : SignatureStep
    {
        public string SignatureTime { get; set; }
        public string SignatureDateHijri { get; set; }
        public int? Turn { get; set; }

        public WfMasterRequest MasterRequestCodeNavigation { get; set; }
    }
}
