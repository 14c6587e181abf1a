using System;

namespace DAL.Workflow.Entities.General
{
    /// <summary>A circular or decision published to every user.</summary>
    public class CircularsDecision
    {
        public int CircularsDecisionCode { get; set; }
        public int CircularsDecisionTypeCode { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public DateTime PublishDate { get; set; }
    }

    public class CircularsDecisionType : Lookup { }

    /// <summary>A user has read a circular.</summary>
    public class CircularsDecisionRead
    {
        public int CircularsDecisionCode { get; set; }
        public int UserCode { get; set; }
        public DateTime ReadDate { get; set; }
    }
}
