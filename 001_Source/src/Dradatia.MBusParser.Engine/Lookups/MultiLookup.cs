using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dradatia.MBusParser.Engine
{
    /// <summary>
    /// A lookup that is filled by <see cref="Add"/>: each key holds a list of values, and a value added twice under one key is kept once.
    /// </summary>
    public class MultiLookup<TKey, TValue> : ILookup<TKey, TValue>
    {
        private readonly Dictionary<TKey, List<TValue>> _Values = new Dictionary<TKey, List<TValue>>();

        public void Add(TKey key, TValue value)
        {
            if (!_Values.TryGetValue(key, out var values))
                _Values.Add(key, values = new List<TValue>());
            if (!values.Contains(value))
                values.Add(value);
        }

        public bool Contains(TKey key) => _Values.ContainsKey(key);

        public IEnumerable<TValue> this[TKey key] => _Values.TryGetValue(key, out var values) ? values : Enumerable.Empty<TValue>();

        /// <summary>
        /// The number of keys.
        /// </summary>
        public int Count => _Values.Count;

        /// <summary>
        /// All values of all keys.
        /// </summary>
        public IEnumerable<TValue> Values => _Values.Values.SelectMany(values => values);

        public IEnumerator<IGrouping<TKey, TValue>> GetEnumerator() =>
            _Values.SelectMany(pair => pair.Value, (pair, value) => new { pair.Key, value }).GroupBy(p => p.Key, p => p.value).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
