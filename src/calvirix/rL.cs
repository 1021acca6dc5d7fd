using System.Collections;
using System.Threading;

namespace calvirix
{
    /// <summary>
    /// Small synchronisation and table helpers.
    /// </summary>
    internal static class rL
    {
        /// <summary>
        /// Waits up to the given number of milliseconds on the lock object, which the caller holds;
        /// the lock is released while waiting, so the thread that runs a posted event can take it.
        /// </summary>
        public static void L(object sync, int milliseconds)
        {
            Monitor.Wait(sync, milliseconds);
        }

        /// <summary>
        /// Stores a value under a key, replacing any earlier value.
        /// </summary>
        public static void F(IDictionary table, object key, object value)
        {
            table[key] = value;
        }

        /// <summary>
        /// The value stored under a key, or null when there is none.
        /// </summary>
        public static object a(IDictionary table, object key)
        {
            return table.Contains(key) ? table[key] : null;
        }
    }
}
