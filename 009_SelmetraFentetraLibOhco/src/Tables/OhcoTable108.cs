/*
 * Reads a variable-length table: a timestamp, a sample count, that many signal samples, then every
 * remaining byte as padding.
 */
using System;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable108 : CustomSetDefault, IOhcoTable
{
    public OhcoTimestamp timestamp_end;
    public uint sample_count;
    public RecordedSignalSampleV2[] signal_samples;
    public byte[] padding;
    public  OhcoTableId Id => OhcoTableId.EventRecordedSignallingPqV2;

    public override void Set(Marshaller marshal, int? size = null)
    {
        // Any explicit size throws, so only unsized reads work.
        if (size.HasValue)
            throw new NotImplementedException();
        timestamp_end = marshal.Read<OhcoTimestamp>();
        sample_count = marshal.ReadUInt32();
        // The count is validated before it sizes the array read.
        SampleCountSanity.Validate(sample_count);
        signal_samples = marshal.ReadArray<RecordedSignalSampleV2>((int)sample_count);
        // Consumes everything left after the samples.
        padding = marshal.ReadByteArray(marshal.Remaining);
    }

    int IOhcoTable.GetSize() => GetSize();
}
