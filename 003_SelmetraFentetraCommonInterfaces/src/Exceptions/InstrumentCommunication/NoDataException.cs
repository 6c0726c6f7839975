/*
 * Exception signalling that no data is available; the static Throw helper raises it with "no data"
 * as the default message.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions.InstrumentCommunication;

public class NoDataException : Exception
{
    public static void Throw(string message = "no data") =>
        throw new NoDataException(message);

    public NoDataException()
    {
    }

    public NoDataException(string message) : base(message)
    {
    }

    public NoDataException(string message, Exception inner) : base(message, inner)
    {
    }
}
