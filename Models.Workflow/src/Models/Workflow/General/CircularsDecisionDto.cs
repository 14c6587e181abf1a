/*
 * A circular or decision with its type, text, publish date and read flag. Its validator has no
 * rules, so every instance passes.
 */
using System;
using FluentValidation;

namespace Models.Workflow.General
{
    public class CircularsDecisionDto
    {
        public int CircularsDecisionCode { get; set; }
        public int CircularsDecisionTypeCode { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public DateTime PublishDate { get; set; }
        public bool IsRead { get; set; }
    }

    public class CircularsDecisionValidator : AbstractValidator<CircularsDecisionDto> { }
}
