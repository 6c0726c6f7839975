using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// End of the data: body length in two halves, end time, used size, then a reserved tail of any
/// length.
/// </summary>
public class OhcoTable49 : CustomSetDefault, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.Fin;

    public uint body_length_hi;
    public uint body_length_lo;
    public OhcoTimestamp end;
    public uint reserved2;
    public uint inuse_size;
    public byte[] reserved3;

    public override void Set(Marshaller marshal, int? size = null)
    {
        body_length_hi = marshal.ReadUInt32();
        body_length_lo = marshal.ReadUInt32();
        end = marshal.Read<OhcoTimestamp>();
        reserved2 = marshal.ReadUInt32();
        inuse_size = marshal.ReadUInt32();
        // The reserved tail takes every byte left, so it must stay the last read.
        reserved3 = marshal.ReadByteArray(marshal.Remaining);
    }
}
