namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>The lines printed on the employee's business cards and how many cards.</summary>
    public class PrintBusinessCardRequest
    {
        public int MasterRequestCode { get; set; }
        public string NameOnCard { get; set; }
        public string JobTitleOnCard { get; set; }
        public string MobileOnCard { get; set; }
        public string EmailOnCard { get; set; }
        public int CardNoId { get; set; }

        public CardNo CardNo { get; set; }
    }

    /// <summary>A number of cards that can be ordered.</summary>
    public class CardNo : Lookup { }
}
