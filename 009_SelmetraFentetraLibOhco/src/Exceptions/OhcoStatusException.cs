/*
 * Exception for an unexpected OhcoStatus; it keeps the status in Status and builds its message
 * from a caller description plus that status.
 */
using System;
using Selmetra.Fentetra.Lib.Ohco.Messages;

namespace Selmetra.Fentetra.Lib.Ohco.Exceptions
{
    public class OhcoStatusException: Exception
    {
        /// <summary>
        /// For example, what "Login" with status NoSession gives the message "Login, unexpected
        /// OhcoStatus NoSession".
        /// </summary>
        public OhcoStatusException(string what, OhcoStatus status) : base(string.Format("{0}, unexpected OhcoStatus {1}", what, status))
        {
            Status = status;
        }
            
        public OhcoStatus Status { get; }
    }
}
