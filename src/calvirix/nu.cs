using System.Collections;

namespace calvirix
{
    /// <summary>
    /// Turns a raw list item into the public object that wraps it.
    /// </summary>
    internal delegate object nv(object item);

    /// <summary>
    /// Enumerates a raw list and hands out each item wrapped by the given function; a null item
    /// stays null.
    /// </summary>
    internal sealed class nu : IEnumerator
    {
        private IEnumerator inner;

        private nv wrap;

        public nu(IEnumerator inner, nv wrap)
        {
            this.inner = inner;
            this.wrap = wrap;
        }

        public object Current
        {
            get
            {
                object item = inner.Current;
                return item == null ? null : wrap(item);
            }
        }

        public bool MoveNext()
        {
            return inner.MoveNext();
        }

        public void Reset()
        {
            inner.Reset();
        }
    }
}
