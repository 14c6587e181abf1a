namespace DAL.Workflow.Entities.FinancialRequests
{
    /// <summary>The move of the request's employee to a new position and salary, for a reason.</summary>
    public class PromotionRequest
    {
        public int MasterRequestCode { get; set; }
        public int NewPositionCode { get; set; }
        public double NewSalary { get; set; }
        public int PromotionReasonId { get; set; }
        public int? FactorTypeId { get; set; }
        public int? BandSalaryId { get; set; }

        public Position NewPositionNavigation { get; set; }
        public PromotionReason PromotionReasonNavigation { get; set; }
    }

    public class PromotionReason : Lookup { }

    /// <summary>How a promotion's raise is reckoned.</summary>
    public class FactorType : Lookup { }

    public class BandSalary : Lookup
    {
        public double MinSalary { get; set; }
        public double MaxSalary { get; set; }
    }

    /// <summary>The salary budget of a position in a section, and the salary band the position is paid in there.</summary>
    public class PositionBudget
    {
        public int Id { get; set; }
        public int PositionCode { get; set; }
        public int SectionCode { get; set; }
        public double Budget { get; set; }
        public int? BandSalaryId { get; set; }

        public BandSalary BandSalaryNavigation { get; set; }
    }
}
