/*
 * Converts recorded transient waveforms between OhcoTable112 rows and per-field column arrays. Add
 * flattens each row's four scaling pairs into eight float columns. It also transposes the row's
 * samples, each holding four voltage values, into four jagged short columns for channels a, b, c
 * and n. GetRow reverses both steps for one slot and returns the start time through an out
 * parameter.
 */
namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers {
    using Selmetra.Fentetra.Lib.Ohco.Tables;
    using Selmetra.Fentetra.Lib.Ohco.Types;
    using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
    using System;
    using System.Runtime.CompilerServices;

    [Table(112, "Event Recorded Transient PQ", 1)]
    public class Columnizer112 : Columnizer<OhcoTable112> {
        public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        public float[] voltage_k_factor_a;
        public float[] voltage_d_offset_a;
        public float[] voltage_k_factor_b;
        public float[] voltage_d_offset_b;
        public float[] voltage_k_factor_c;
        public float[] voltage_d_offset_c;
        public float[] voltage_k_factor_n;
        public float[] voltage_d_offset_n;
        public uint[] pico_seconds_offset;
        public uint[] pico_seconds_span;
        public uint[] sample_count;
        /// <summary>
        /// In these jagged arrays the outer index is the row slot and the inner array holds that
        /// row's samples for one channel, so inner lengths can differ from row to row.
        /// </summary>
        public short[][] voltage_value_a;
        public short[][] voltage_value_b;
        public short[][] voltage_value_c;
        public short[][] voltage_value_n;

        public Columnizer112(ParquetRowGroupLimits.Limits limits) : base(limits) {
        }
        public Columnizer112() : base(ParquetRowGroupLimits.Recordings) {
        }
        public override int TableId => 112;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(Lib.Ohco.Types.OhcoTimestamp time, OhcoTable112 row) {
            // The slot is the row count before the increment, and each array must already have
            // room for it.
            var index = RowCount++;
            timestamp_start[index] = time.AsDateTime;
            timestamp_end[index] = row.timestamp_end.AsDateTime;
            pico_seconds_offset[index] = row.pico_seconds_offset;
            pico_seconds_span[index] = row.pico_seconds_span;
            sample_count[index] = row.sample_count;
            // Scaling entries 0 to 3 map to channels a, b, c and n in that order, so
            // voltage_scaling needs at least four entries.
            voltage_k_factor_a[index] = row.voltage_scaling[0].k_factor;
            voltage_d_offset_a[index] = row.voltage_scaling[0].d_offset;
            voltage_k_factor_b[index] = row.voltage_scaling[1].k_factor;
            voltage_d_offset_b[index] = row.voltage_scaling[1].d_offset;
            voltage_k_factor_c[index] = row.voltage_scaling[2].k_factor;
            voltage_d_offset_c[index] = row.voltage_scaling[2].d_offset;
            voltage_k_factor_n[index] = row.voltage_scaling[3].k_factor;
            voltage_d_offset_n[index] = row.voltage_scaling[3].d_offset;
            // Each channel gets a fresh array of sample_count shorts. A count of zero gives empty
            // arrays, and the loop below then does nothing.
            voltage_value_a[index] = new short[row.sample_count];
            voltage_value_b[index] = new short[row.sample_count];
            voltage_value_c[index] = new short[row.sample_count];
            voltage_value_n[index] = new short[row.sample_count];
            // This transposes samples into channels. With sample_count 3, the four values of
            // sample i land at position i of the four channel arrays, giving four arrays of three.
            // samples needs at least sample_count entries, each with four values.
            for (uint i = 0; i < row.sample_count; i++) {
                var sample = row.samples[i];
                voltage_value_a[index][i] = sample.voltage_sample[0];
                voltage_value_b[index][i] = sample.voltage_sample[1];
                voltage_value_c[index][i] = sample.voltage_sample[2];
                voltage_value_n[index][i] = sample.voltage_sample[3];
            }
        }
        public override OhcoTable112 GetRow(int index, out DateTime timestamp) {
            // The start time is returned separately and is not part of the rebuilt row.
            timestamp = timestamp_start[index];
            // voltage_scaling is rebuilt in the same fixed a, b, c, n order that Add read it in.
            var row = new OhcoTable112 {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                sample_count = sample_count[index],
                voltage_scaling = new TransientScale[4] {
                    new TransientScale {
                        d_offset = voltage_d_offset_a[index],
                        k_factor = voltage_k_factor_a[index],
                    },
                    new TransientScale {
                        d_offset = voltage_d_offset_b[index],
                        k_factor = voltage_k_factor_b[index],
                    },
                    new TransientScale {
                        d_offset = voltage_d_offset_c[index],
                        k_factor = voltage_k_factor_c[index],
                    },
                    new TransientScale {
                        d_offset = voltage_d_offset_n[index],
                        k_factor = voltage_k_factor_n[index],
                    },
                },
                pico_seconds_span = pico_seconds_span[index],
                pico_seconds_offset = pico_seconds_offset[index],
                samples = new RecordedTransientSample[sample_count[index]],
            };
            // This reverses the transpose from Add. Each sample gets a new four-element
            // voltage_sample taken from position i of the channel arrays, up to the stored
            // sample_count.
            for (uint i = 0; i < sample_count[index]; i++) {
                row.samples[i] = new RecordedTransientSample {
                    voltage_sample = new short[] {
                        voltage_value_a[index][i],
                        voltage_value_b[index][i],
                        voltage_value_c[index][i],
                        voltage_value_n[index][i],
                    },
                };
            }
            return row;
        }
    }

}
