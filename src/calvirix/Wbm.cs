using System.Collections;

namespace calvirix
{
    /// <summary>
    /// List of objects (records, headers, cookies, parser nodes). It is an ArrayList, so the public
    /// list classes can take it wherever an IList is expected.
    /// </summary>
    internal class Wbm : ArrayList
    {
        public Wbm()
        {
        }

        /// <summary>
        /// Adds an item at the end.
        /// </summary>
        public void k(object item)
        {
            Add(item);
        }

        /// <summary>
        /// Replaces the item at the given index.
        /// </summary>
        public void u(object item, int index)
        {
            this[index] = item;
        }

        /// <summary>
        /// Sets the number of items: new slots are null, and items past the new count are dropped.
        /// </summary>
        public void x(int count)
        {
            if (count < 0)
            {
                count = 0;
            }
            if (count < Count)
            {
                RemoveRange(count, Count - count);
            }
            while (Count < count)
            {
                Add(null);
            }
        }

        /// <summary>
        /// The last item, or null when the list is empty.
        /// </summary>
        public object Y()
        {
            return Count > 0 ? this[Count - 1] : null;
        }

        /// <summary>
        /// Removes the item at the given index.
        /// </summary>
        public void h(int index)
        {
            RemoveAt(index);
        }
    }
}
