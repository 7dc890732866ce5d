/*
 * Carries an error code and a description alongside the standard exception message, and every
 * constructor that takes a message copies it into the description.
 */
using System;

namespace Torvemex.VFDBox.Common
{
    public class CustomException : Exception
    {
        private CustomExceptionCode errorCode;
        private string errorDescription;

        /// <summary>
        /// Leaves the description null and the code at the enum's zero value.
        /// </summary>
        public CustomException()
        {

        }
        public CustomException(string message) : base(message)
        {
            this.errorDescription = message;
        }
        public CustomException(string message, Exception inner) : base(message, inner)
        {
            this.errorDescription = message;
        }
        /// <summary>
        /// The only constructor that sets the code; the others keep its default.
        /// </summary>
        public CustomException(string message, Exception inner, CustomExceptionCode errorCodeVal) : base(message, inner)
        {
            this.errorDescription = message;
            this.errorCode = errorCodeVal;
        }

        /// <summary>
        /// Setting this changes only the stored description, while Message keeps the constructor's
        /// text.
        /// </summary>
        public string Error_description
        {
            get { return errorDescription; }
            set { errorDescription = value; }
        }

        public CustomExceptionCode Error_code
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

    }
}
