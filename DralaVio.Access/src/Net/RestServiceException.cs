/*
 * Exception raised by RestService for failed calls, optionally carrying a parsed BasicError and
 * the HTTP status.
 */
using System;
using System.Net;

namespace DralaVio.Access.Net
{
    public class RestServiceException : Exception
    {
        public BasicError Error { get; private set; }
        /// <summary>
        /// True exactly when a non-null error was passed at construction.
        /// </summary>
        public bool HasError { get; private set; }
        /// <summary>
        /// Only the constructor taking a code sets this directly. RestService otherwise assigns it
        /// after construction, and in every other case it stays null.
        /// </summary>
        public HttpStatusCode? StatusCode { get; internal set; }

        public RestServiceException()
        {
            init(null);
        }


        public RestServiceException(string message)
            : base(message)
        {
            init(null);
        }


        public RestServiceException(string message, BasicError error)
            : base(message)
        {
            init(error);
        }


        public RestServiceException(string message, Exception inner)
            : base(message, inner)
        {
            init(null);
        }


        public RestServiceException(string message, Exception inner, HttpStatusCode code)
            : base(message, inner)
        {
            init(null);
            this.StatusCode = code;
        }


        public RestServiceException(string message, BasicError error, Exception inner)
            : base(message, inner)
        {
            init(error);
        }


        /// <summary>
        /// Every constructor goes through here, so Error and HasError always agree.
        /// </summary>
        private void init(BasicError error)
        {
            Error = error;
            HasError = error != null;
        }
    }
}
