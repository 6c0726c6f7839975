/*
 * Exception thrown for a rejected password; it carries no custom message or data.
 */
using System;
using Selmetra.Fentetra.Lib.Ohco.Messages;

namespace Selmetra.Fentetra.Lib.Ohco.Exceptions
{
    public class OhcoInvalidPasswordException : Exception
    {
        public OhcoInvalidPasswordException() : base()
        
        {
        }
    }
}
