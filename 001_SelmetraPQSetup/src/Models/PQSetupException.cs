/*
 * An exception carrying a read-only Display flag that is fixed at construction and false unless a
 * constructor is given true; the message and inner exception go to the base Exception.
 */
using System;

namespace Selmetra.PQSetup.Models
{
    class PQSetupException : Exception
    {
        bool _display;
        public PQSetupException()
        {
            _display = false;

        }

        public PQSetupException(string message, bool display = false)
            : base(message)
        {
            _display = display;
         }

         public PQSetupException(string message, Exception inner, bool display = false)
            : base(message, inner)
         {
             _display = display;
         }

         public bool Display
         {
             get { return _display; }
         }
    }
}
