using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Agenda.Extensions
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// The index of the first item that matches <paramref name="predicate"/>, or -1 when none does.
        /// </summary>
        internal static int FirstIndex<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            var index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
