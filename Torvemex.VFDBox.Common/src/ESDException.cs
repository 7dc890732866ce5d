/*
 * Exception for device errors that keeps its own copy of the message plus an optional numeric
 * error code.
 */
namespace Torvemex.VFDBox.Common
{
    using System;

    public class ESDException : Exception
    {
        private string errorMessage;
        private long errorRecieved;

        /// <summary>
        /// Hides Exception.Message, so code holding an Exception reference still reads the base
        /// message. Setting this property changes only the copy.
        /// </summary>
        public new string Message
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        public long ErrorRecieved
        {
            get { return this.errorRecieved; }
            set { this.errorRecieved = value; }
        }

        /// <summary>
        /// Leaves the copied message null and ErrorRecieved at 0.
        /// </summary>
        public ESDException()
        {
        }

        public ESDException(string message, Exception inner) : base(message, inner)
        {
            this.errorMessage = message;
        }

        public ESDException(string message) : base(message)
        {
            this.errorMessage = message;
        }

        public ESDException(string message, Exception inner, long errorCodeRecieved) : base(message, inner)
        {
            this.errorMessage = message;
            this.errorRecieved = errorCodeRecieved;
        }
    }
}
