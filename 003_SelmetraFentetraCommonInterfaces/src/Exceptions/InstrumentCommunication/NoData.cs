/*
 * Exception with no state of its own; each constructor passes its message, inner exception or
 * serialized data straight to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions.InstrumentCommunication
{
    [Serializable]
    public class NoData : Exception
    {
        public NoData()
        {
        }

        public NoData(string message)
            : base(message)
        {
        }

        public NoData(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Lets formatter-based serialization, enabled by the Serializable attribute, rebuild the
        /// exception.
        /// </summary>
        protected NoData(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }
}
