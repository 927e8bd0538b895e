/*
 * An insertion-ordered map backed by a plain list, so every lookup is a linear scan. Replacing a
 * value keeps the key at its first position, so enumeration follows the order in which keys were
 * first added.
 */
using System.Collections;
using System.Collections.Generic;

namespace LanriLix.Entities
{
    /// <summary>
    /// 넣은 순서를 지키는 키-값 목록. 없는 키의 인덱서 값은 default(null)이다.
    /// </summary>
    public class KeyedList<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        private readonly List<KeyValuePair<TKey, TValue>> items = new List<KeyValuePair<TKey, TValue>>();

        public int Count => items.Count;

        public TValue this[TKey key]
        {
            get
            {
                int i = IndexOf(key);
                // A missing key returns default(TValue), for example null for classes or 0 for
                // int, so a stored default looks the same as an absent key.
                return i < 0 ? default : items[i].Value;
            }
            set
            {
                int i = IndexOf(key);
                if (i < 0) items.Add(new KeyValuePair<TKey, TValue>(key, value));
                else items[i] = new KeyValuePair<TKey, TValue>(key, value);
            }
        }

        /// <summary>키가 이미 있으면 값을 바꾼다.</summary>
        public void Add(TKey key, TValue value) => this[key] = value;

        private int IndexOf(TKey key) => items.FindIndex(x => EqualityComparer<TKey>.Default.Equals(x.Key, key));

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
