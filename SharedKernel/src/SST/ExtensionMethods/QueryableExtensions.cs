/*
 * Applies a filter only when its condition holds and otherwise returns the query unchanged, so
 * optional search fields chain without branches.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace SST.ExtensionMethods
{
    public static class QueryableExtensions
    {
        public static IQueryable<T> WhereIf<T>(this IQueryable<T> query, bool condition, Expression<Func<T, bool>> predicate)
            => condition ? query.Where(predicate) : query;
    }
}
