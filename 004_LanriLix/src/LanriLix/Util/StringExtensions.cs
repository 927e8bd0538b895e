/*
 * Null-tolerant emptiness checks for strings and sequences.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanriLix.Util
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string i_value) => string.IsNullOrEmpty(i_value);

        /// <summary>
        /// Null or zero elements count as empty, and Any stops at the first element.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> i_items) => i_items == null || !i_items.Any();
    }
}
