using Selmetra.Fentetra.Lib.Marshalling;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// The payload is one UTF-16 (Encoding.Unicode) string ended by a NUL, as the instrument sends
/// its names.
/// </summary>
public class OhcoTable79 : CustomSetDefault, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.UserUnitName;

    public byte[] Bytes;

    public string UserUnitName => OhcoTableText.FromUnicode(Bytes);

    public override void Set(Marshaller marshal, int? size = null)
    {
        Bytes = marshal.ReadByteArray(marshal.Remaining);
    }
}
