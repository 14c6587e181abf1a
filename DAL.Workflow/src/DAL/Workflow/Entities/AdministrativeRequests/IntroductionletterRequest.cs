namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>A letter introducing the employee to the body it is addressed to, for a stated purpose.</summary>
    public class IntroductionletterRequest
    {
        public int MasterRequestCode { get; set; }
        public string DirectedTo { get; set; }
        public string Purpose { get; set; }
    }
}
