namespace Selmetra.Fentetra.Lib.Marshalling
{
    /// <summary>
    /// Base of variable-length records. GetSize gives the payload size the record was last set from
    /// by a StreamMarshaller, 0 before that.
    /// </summary>
    public abstract class CustomSetDefault : ICustomSet
    {
        internal int lastSetSize;

        public abstract void Set(Marshaller marshal, int? size = null);

        public int GetSize() => lastSetSize;
    }
}
