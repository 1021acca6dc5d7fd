using System;

namespace calvirix
{
    /// <summary>
    /// Settings of the URL encoder OF passes to the URL parser: the encoding mode (d) and the
    /// query separator that is left unencoded (F).
    /// </summary>
    internal sealed class tt : IDisposable
    {
        private int mode = 0;
        private char separator = '&';
        private bool keepSeparator = false;

        public tt(object ac, object ad)
        {
        }

        public void d(int ac)
        {
            mode = ac;
        }

        public void F(char ac, bool ad)
        {
            separator = ac;
            keepSeparator = ad;
        }

        public void Dispose()
        {
        }
    }
}
