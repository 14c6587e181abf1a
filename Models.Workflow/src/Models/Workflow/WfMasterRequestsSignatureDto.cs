/*
 * One signature step of a master request: who signs, at which step and turn, with what status and
 * when. UserId holds no value of its own but reads and writes UserCode, so setting either name
 * sets the same number.
 */
using System;

namespace Models.Workflow
{
    public class WfMasterRequestsSignatureDto
    {
        public int SignatureCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserId { get => UserCode; set => UserCode = value; }
        public int StepNumber { get; set; }
        public int? SignatureStatus { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureTime { get; set; }
        public string SignatureDateHijri { get; set; }
        public int? Turn { get; set; }
        public string Notes { get; set; }
    }
}
