namespace Selmetra.Fentetra.Lib.Marshalling
{
    /// <summary>
    /// An object that parses its own payload from a marshaller instead of being filled by layout.
    /// </summary>
    public interface ICustomSet
    {
        void Set(Marshaller marshal, int? size = null);
    }
}
