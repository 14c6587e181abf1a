/*
 * Circulars and decisions: quick search, a user's notifications, a user's list that can be
 * filtered by a nullable type code, and marking one as read for a user.
 */
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow.General;
using SharedKernel.Global.Dto;
using System.Collections.Generic;

namespace BLL.Workflow._IAppServices.General
{
    public interface ICircularsDecisionAppService
    {
        PagingResult<CircularsDecisionDto> GetAllSearch(QuickSearchDto search);
        List<CircularsDecisionDto> GetCircularsDecisionNotifications(int userCode);
        List<CircularsDecisionDto> GetCircularsDecision(int userCode, int? circularsDecisionTypeCode);
        void MarkIsRead(int userCode, int circularsDecisionCode);
    }
}
