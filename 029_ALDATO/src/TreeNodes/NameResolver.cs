using System;
using System.Linq.Expressions;

namespace ALDATO
{
    /// <summary>
    /// Gives the name of the member that a lambda reads, e.g. NameOf(() => Translation.x) is "x".
    /// </summary>
    internal static class NameResolver
    {
        public static string NameOf<T>(Expression<Func<T>> member)
        {
            return ((MemberExpression)member.Body).Member.Name;
        }
    }
}
