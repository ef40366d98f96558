// Stand-in for the VB6 migration runtime: VB6's Collection (1-based, optional case-insensitive keys),
// handed on to Microsoft.VisualBasic.Collection, which does the same work.
using System.Collections;
using VBCollection = Microsoft.VisualBasic.Collection;

namespace CodeArchitects.VB6Library
{
    public class Collection6 : IEnumerable
    {
        private readonly VBCollection mcolItems = new VBCollection();

        public int Count => mcolItems.Count;

        /// <summary>A string index is a key; any other index is a 1-based position.</summary>
        public object this[object index] => index is string key ? mcolItems[key] : mcolItems[System.Convert.ToInt32(index)];

        public void Add(object Item, string Key = null, object Before = null, object After = null)
        {
            mcolItems.Add(Item, Key, Before, After);
        }

        public bool Contains(string Key) => mcolItems.Contains(Key);

        public void Remove(object index)
        {
            if (index is string key)
            {
                mcolItems.Remove(key);
            }
            else
            {
                mcolItems.Remove(System.Convert.ToInt32(index));
            }
        }

        public IEnumerator GetEnumerator() => mcolItems.GetEnumerator();
    }

    /// <summary>A VB6 string that is built up with +=.</summary>
    public sealed class StringBuilder6
    {
        private readonly string mstrValue;

        private StringBuilder6(string value) { mstrValue = value ?? ""; }

        public static implicit operator StringBuilder6(string value) => new StringBuilder6(value);
        public static implicit operator string(StringBuilder6 value) => value?.mstrValue;
        public static StringBuilder6 operator +(StringBuilder6 left, string right) => new StringBuilder6((string)left + right);
        public override string ToString() => mstrValue;
    }
}
