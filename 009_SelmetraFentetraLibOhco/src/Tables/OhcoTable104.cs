/*
 * Decodes a half-cycle power-quality record from a Marshaller in stream order: end timestamp,
 * 32-bit sample count, that many samples, then all leftover bytes as padding.
 */
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using System;
using System.Linq;

namespace Selmetra.Fentetra.Lib.Ohco.Tables
{
    public class OhcoTable104 : CustomSetDefault, IOhcoTable
    {
        public OhcoTableId Id => OhcoTableId.EventRecordedHalfCyclePqV2;

        public OhcoTimestamp timestamp_end;
        public UInt32 sample_count;
        public RecordedHalfCycleSampleV2[] hcycle_samples;

        public byte[]? padding;

        public override void Set(Marshaller marshal, int? size = null)
        {
            timestamp_end = marshal.Read<OhcoTimestamp>();
            sample_count = marshal.ReadUInt32();
            SampleCountSanity.Validate(sample_count);
            // A null array yields a null length, which never equals the count, so it is allocated;
            // an array of matching length keeps its objects, which are refilled in place.
            if (!(hcycle_samples?.Length == sample_count))
            {
                hcycle_samples = Enumerable.Range(0, (int)sample_count).Select(_ => new RecordedHalfCycleSampleV2()).ToArray();
            }

            for (var i = 0; i < sample_count; i++)
            {
                hcycle_samples[i].Set(marshal);
            }

            padding = marshal.ReadByteArray(marshal.Remaining);
        }
    }
}
