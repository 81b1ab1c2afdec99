/*
 * Exception type constructed only from a message and an inner exception, both passed to Exception.
 */
using System;

namespace Atlas
{
    public class IoCContainerException : Exception
    {
        #region Public Methods
        public IoCContainerException(string message, Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
}
