using System;

namespace IxraRa.SyneLio
{
    /// <summary>
    /// Exception thrown by the public record and response classes. The message is the library
    /// error's message, and the library error itself (with its code) is the inner exception.
    /// </summary>
    public class SyneLioException : Exception
    {
        internal SyneLioException(calvirix.ru ex) : base(ex.F(), ex)
        {
        }
    }
}
