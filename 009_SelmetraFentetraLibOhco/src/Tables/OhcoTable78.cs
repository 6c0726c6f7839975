using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Licensed features: a UInt32 count, then that many 4-byte feature items.
/// </summary>
public class OhcoTable78 : CustomSetDefault, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.LicenseInfo;

    public uint item_count;
    public FeatureItem[] item;

    public override void Set(Marshaller marshal, int? size = null)
    {
        item_count = marshal.ReadUInt32();
        SampleCountSanity.Validate(item_count);
        item = marshal.ReadArray<FeatureItem>((int)item_count);
    }
}
