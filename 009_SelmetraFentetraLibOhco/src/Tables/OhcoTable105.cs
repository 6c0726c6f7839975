/*
 * Decodes a recorded-wave power-quality record from a Marshaller in stream order: end timestamp,
 * four voltage and four current scale entries, a 32-bit sample count, that many samples, then
 * padding.
 */
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using System;
using System.Linq;

namespace Selmetra.Fentetra.Lib.Ohco.Tables
{
    public class OhcoTable105 : CustomSetDefault, IOhcoTable
    {
        public OhcoTableId Id => OhcoTableId.EventRecordedWavePqV2;
        public OhcoTimestamp timestamp_end;
        public WaveScale[] voltage_scaling;
        public WaveScale[] current_scaling;

        public UInt32 sample_count;
        public RecordedWaveSampleV2[] wave_samples;

        public byte[]? padding;

        public override void Set(Marshaller marshal, int? size = null)
        {
            timestamp_end = marshal.Read<OhcoTimestamp>();
            voltage_scaling = marshal.ReadArray<WaveScale>(4);
            current_scaling = marshal.ReadArray<WaveScale>(4);
            sample_count = marshal.ReadUInt32();
            SampleCountSanity.Validate(sample_count);
            // Reallocates only when the array is null or its length differs from the count;
            // otherwise the existing samples are overwritten.
            if (!(wave_samples?.Length == sample_count))
            {
                wave_samples = Enumerable.Range(0, (int)sample_count).Select(_ => new RecordedWaveSampleV2()).ToArray();
            }

            for (var i = 0; i < sample_count; i++)
            {
                wave_samples[i].Set(marshal);
            }

            // Padding length is size when the caller passes it, otherwise every remaining byte.
            padding = marshal.ReadByteArray(size ?? marshal.Remaining);
        }
    }
}
