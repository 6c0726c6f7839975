namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Mutable box for a value type, so it can be passed as a state object and changed in place.
/// </summary>
public class ValueTypeClass<T> where T : struct
{
    public T Value { get; set; }
}
