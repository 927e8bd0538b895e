/*
 * Adds a key only when it is absent, as the newer framework TryAdd does.
 */
using System.Collections.Generic;

namespace LanriLix
{
    /// <summary>.NET Framework 4.8에 없는 IDictionary.TryAdd</summary>
    internal static class DictionaryExtensions
    {
        public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> i_dictionary, TKey i_key, TValue i_value)
        {
            // An existing key keeps its value and nothing is replaced.
            if (i_dictionary.ContainsKey(i_key)) return false;
            i_dictionary.Add(i_key, i_value);
            return true;
        }
    }
}
