/*
 * Lists circulars and decisions and records which ones each user has read. GetAllSearch pages all
 * circulars, future-dated ones included. GetCircularsDecision keeps only published ones and flags
 * each with the user's read state. The unread notifications filter that flag, and MarkIsRead
 * changes it.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.General;
using DAL.Workflow;
using DAL.Workflow.Entities.General;
using DALTATO.ExtensionMethods.Paging;
using Models.Workflow.General;
using SharedKernel.Global.Dto;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.General
{
    /// <summary>Circulars and decisions as published, and which of them each user has read.</summary>
    public class CircularsDecisionAppService : WorkflowAppService, ICircularsDecisionAppService
    {
        public CircularsDecisionAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper) { }

        /// <summary>
        /// Matches the search text against title or details, newest publish date first, and maps
        /// only the requested page through ToPagingResult. A null or empty text is passed as a
        /// false condition, so no text filter is meant to apply.
        /// </summary>
        public PagingResult<CircularsDecisionDto> GetAllSearch(QuickSearchDto search)
            => UnitOfWork.Query<CircularsDecision>()
                .WhereIf(!string.IsNullOrEmpty(search.SearchText), p => p.Title.Contains(search.SearchText) || p.Details.Contains(search.SearchText))
                .OrderByDescending(p => p.PublishDate)
                .ToPagingResult(search.PagingRequest, Mapper.Map<List<CircularsDecisionDto>>);

        /// <summary>The published circulars the user has not read yet.</summary>
        public List<CircularsDecisionDto> GetCircularsDecisionNotifications(int userCode)
            => GetCircularsDecision(userCode, null).Where(p => !p.IsRead).ToList();

        /// <summary>The published circulars, of one type when given, each marked read or not for the user.</summary>
        public List<CircularsDecisionDto> GetCircularsDecision(int userCode, int? circularsDecisionTypeCode)
        {
            var read = UnitOfWork.Query<CircularsDecisionRead>().Where(p => p.UserCode == userCode).Select(p => p.CircularsDecisionCode).ToList();
            // Published means a PublishDate at or before the server's current local time. With no
            // type code, every type is kept.
            var circulars = Mapper.Map<List<CircularsDecisionDto>>(UnitOfWork.Query<CircularsDecision>()
                .Where(p => p.PublishDate <= DateTime.Now)
                .WhereIf(circularsDecisionTypeCode.HasValue, p => p.CircularsDecisionTypeCode == circularsDecisionTypeCode)
                .OrderByDescending(p => p.PublishDate).ToList());
            // IsRead is set after mapping, from the read codes held in memory. For read codes 3
            // and 7 and circulars 7, 5 and 3, the flags come out true, false, true.
            circulars.ForEach(p => p.IsRead = read.Contains(p.CircularsDecisionCode));
            return circulars;
        }

        public void MarkIsRead(int userCode, int circularsDecisionCode)
        {
            // Returning early when the pair already has a read row keeps one row per user and
            // circular, so a repeated call neither adds a duplicate nor saves.
            if (UnitOfWork.Query<CircularsDecisionRead>().Any(p => p.UserCode == userCode && p.CircularsDecisionCode == circularsDecisionCode))
                return;
            UnitOfWork.Add(new CircularsDecisionRead { UserCode = userCode, CircularsDecisionCode = circularsDecisionCode, ReadDate = DateTime.Now });
            UnitOfWork.Save();
        }
    }
}
