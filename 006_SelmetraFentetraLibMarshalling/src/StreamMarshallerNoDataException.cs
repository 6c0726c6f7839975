using System;

namespace Selmetra.Fentetra.Lib.Marshalling
{
    /// <summary>
    /// The stream ended before the first byte of a read.
    /// </summary>
    public class StreamMarshallerNoDataException : Exception
    {
        public StreamMarshallerNoDataException() : base("no data left in stream")
        {
        }
    }
}
