using Selmetra.Fentetra.Lib.Marshalling;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Campaign (stored session) information; its layout is not decoded, so the payload is kept whole.
/// </summary>
public class OhcoTable67 : CustomSetDefault, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.CampaignInfo;

    public byte[] Bytes;

    public override void Set(Marshaller marshal, int? size = null)
    {
        Bytes = marshal.ReadByteArray(marshal.Remaining);
    }
}
