/*
 * A business card request's detail, the shapes that carry it when filed and listed in a grid, the
 * CardNo lookup and filing form, and the rules a filed detail must pass.
 */
using FluentValidation;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class PrintBusinessCardRequestDto
    {
        public string NameOnCard { get; set; }
        public string JobTitleOnCard { get; set; }
        public string MobileOnCard { get; set; }
        public string EmailOnCard { get; set; }
        public int CardNoId { get; set; }
        public string CardNoName { get; set; }
    }

    /// <summary>
    /// Built on WfMasterRequestDto; the grid DTO derives from it unchanged, so filing and grid
    /// share one shape.
    /// </summary>
    public class WfPrintBusinessCardRequestSaveDto : WfMasterRequestDto
    {
        public PrintBusinessCardRequestDto PrintBusinessCardRequestNavigations { get; set; }
    }

    public class WfPrintBusinessCardRequestOutPutGridDto : WfPrintBusinessCardRequestSaveDto { }

    public class CardNoDto : LookupDto { }

    public class CardRequestAllCommonDto : RequestsAllCommonDto
    {
        public List<CardNoDto> CardNos { get; set; }
    }

    public class PrintBusinessCardRequestValidator : AbstractValidator<PrintBusinessCardRequestDto>
    {
        public PrintBusinessCardRequestValidator()
        {
            // Only NameOnCard and CardNoId are checked; the other card texts may be left empty.
            RuleFor(p => p.NameOnCard).NotEmpty();
            // Rejects 0, the int default, so a detail with no CardNo chosen fails.
            RuleFor(p => p.CardNoId).GreaterThan(0);
        }
    }
}
