/*
 * Runs one count and one page query over the same query and wraps the mapped page with the total
 * and the paging used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALTATO.ExtensionMethods.Paging
{
    public class PagingResult<T>
    {
        public List<T> Items { get; set; }
        public int TotalCount { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }

    public static class PagingExtensions
    {
        /// <summary>One page of the query (all rows when no paging is given), mapped to T.</summary>
        public static PagingResult<T> ToPagingResult<TSource, T>(this IQueryable<TSource> query, PagingRequest paging, Func<List<TSource>, List<T>> map)
        {
            // With no paging, page 1 of int.MaxValue rows skips none and takes all; page 3 of 20
            // skips 40 and takes 20, while TotalCount still counts every row.
            paging ??= new PagingRequest { PageSize = int.MaxValue };
            return new PagingResult<T>
            {
                TotalCount = query.Count(),
                PageNumber = paging.PageNumber,
                PageSize = paging.PageSize,
                Items = map(query.Skip((paging.PageNumber - 1) * paging.PageSize).Take(paging.PageSize).ToList())
            };
        }
    }
}
