using Selmetra.Fentetra.Lib.Marshalling;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// The payload is one UTF-16 (Encoding.Unicode) string ended by a NUL, as the instrument sends
/// its names.
/// </summary>
public class OhcoTable16 : CustomSetDefault, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.UnitName;

    public byte[] Bytes;

    public string UnitName => OhcoTableText.FromUnicode(Bytes);

    public override void Set(Marshaller marshal, int? size = null)
    {
        Bytes = marshal.ReadByteArray(marshal.Remaining);
    }
}
