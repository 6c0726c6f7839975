using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Transient record: end timestamp, offset and span in picoseconds, a UInt32 count, four voltage
/// scales, that many samples, then padding.
/// </summary>
public class OhcoTable112 : CustomSetDefault, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.EventRecordedTransientPq;

    public OhcoTimestamp timestamp_end;
    public uint pico_seconds_offset;
    public uint pico_seconds_span;
    public uint sample_count;
    public TransientScale[] voltage_scaling;
    public RecordedTransientSample[] samples;
    public byte[] padding;

    public override void Set(Marshaller marshal, int? size = null)
    {
        timestamp_end = marshal.Read<OhcoTimestamp>();
        pico_seconds_offset = marshal.ReadUInt32();
        pico_seconds_span = marshal.ReadUInt32();
        sample_count = marshal.ReadUInt32();
        SampleCountSanity.Validate(sample_count);
        // One scale per voltage channel a, b, c, n.
        voltage_scaling = marshal.ReadArray<TransientScale>(4);
        samples = marshal.ReadArray<RecordedTransientSample>((int)sample_count);
        // Padding takes every byte left, so it must stay the last read.
        padding = marshal.ReadByteArray(marshal.Remaining);
    }
}
