using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Wave record, V1: end timestamp, three voltage and three current scales, the neutral current
/// scale, a UInt32 count, that many samples, then padding.
/// </summary>
public class OhcoTable75 : CustomSetDefault, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.EventRecordedWavePq;

    public OhcoTimestamp timestamp_end;
    public WaveScale[] voltage_scaling;
    public WaveScale[] current_scaling;
    public WaveScale current_scaling_in;
    public uint sample_count;
    public RecordedWaveSample[] wave_samples;
    public byte[] padding;

    public override void Set(Marshaller marshal, int? size = null)
    {
        timestamp_end = marshal.Read<OhcoTimestamp>();
        voltage_scaling = marshal.ReadArray<WaveScale>(3);
        current_scaling = marshal.ReadArray<WaveScale>(3);
        current_scaling_in = marshal.Read<WaveScale>();
        sample_count = marshal.ReadUInt32();
        SampleCountSanity.Validate(sample_count);
        wave_samples = marshal.ReadArray<RecordedWaveSample>((int)sample_count);
        // Padding takes every byte left, so it must stay the last read.
        padding = marshal.ReadByteArray(marshal.Remaining);
    }
}
