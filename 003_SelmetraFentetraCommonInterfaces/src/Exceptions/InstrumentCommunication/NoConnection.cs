/*
 * Exception for a missing connection, with only the standard message and inner-exception
 * constructors and no error code.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions.InstrumentCommunication;

public class NoConnection : Exception
{
    public NoConnection()
    {
    }

    public NoConnection(string message) : base(message)
    {
    }

    public NoConnection(string message, Exception inner) : base(message, inner)
    {
    }
}
