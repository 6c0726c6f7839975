using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Signalling voltage record, V1: end timestamp, a UInt32 count, that many samples, then padding.
/// </summary>
public class OhcoTable87 : CustomSetDefault, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.EventRecordedSignalingVoltagePq;

    public OhcoTimestamp timestamp_end;
    public uint sample_count;
    public RecordedSignalSample[] signal_samples;
    public byte[] padding;

    public override void Set(Marshaller marshal, int? size = null)
    {
        timestamp_end = marshal.Read<OhcoTimestamp>();
        sample_count = marshal.ReadUInt32();
        SampleCountSanity.Validate(sample_count);
        signal_samples = marshal.ReadArray<RecordedSignalSample>((int)sample_count);
        // Padding takes every byte left, so it must stay the last read.
        padding = marshal.ReadByteArray(marshal.Remaining);
    }
}
