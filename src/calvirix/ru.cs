using System;

namespace calvirix
{
    /// <summary>
    /// The library's coded exception: every engine error carries a numeric code and a message.
    /// Public because public exception classes of the components take it in public constructors.
    /// </summary>
    public class ru : Exception
    {
        private int code;

        private string message;

        public ru(int code, string message)
            : base(message)
        {
            this.code = code;
            this.message = message != null ? message : "";
        }

        public ru(Exception inner, int code, string message)
            : base(message, inner)
        {
            this.code = code;
            this.message = message != null ? message : "";
        }

        /// <summary>
        /// Wraps another exception. A wrapped ru keeps its code and message; any other exception
        /// gets code -1 and its own message.
        /// </summary>
        public ru(Exception inner)
            : this(inner, inner is ru ? ((ru)inner).u() : -1, F(inner))
        {
        }

        /// <summary>
        /// The error code.
        /// </summary>
        public int u()
        {
            return code;
        }

        /// <summary>
        /// The error message.
        /// </summary>
        public string F()
        {
            return message;
        }

        public string GetMessage()
        {
            return message;
        }

        /// <summary>
        /// The message of any exception, for use in a new error text: an ru gives its own message,
        /// anything else its Message, and a null exception an empty string.
        /// </summary>
        public static string F(Exception e)
        {
            if (e == null)
            {
                return "";
            }
            if (e is ru)
            {
                return ((ru)e).F();
            }
            return e.Message != null ? e.Message : "";
        }
    }
}
