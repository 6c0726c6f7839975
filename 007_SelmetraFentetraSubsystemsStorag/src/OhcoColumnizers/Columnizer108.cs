/*
 * Stores table 108 recording rows, each a list of signal samples whose length varies, as jagged
 * columns. Each row has one entry for its start time, end time and sample count, and one inner
 * array per sample field. Add splits each sample's three-element voltage and current arrays for f1
 * and f2 into separate a, b and c columns. GetRow reverses this and regroups the columns into
 * RecordedSignalSampleV2 objects. The parameterless constructor uses the
 * ParquetRowGroupLimits.Recordings limits.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [Table(108, "Event Recorded Signaling PQ", 2)]
    public class Columnizer108 : Columnizer<OhcoTable108>
    {
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        /// <summary>
        /// The count for each row is the length of all of that row's inner arrays, and GetRow uses
        /// it to size the rebuilt sample list.
        /// </summary>
        public uint[] sample_count;
        /// <summary>
        /// In every jagged column below, the outer index is the row and the inner index is the
        /// sample within that row.
        /// </summary>
        public uint[][] status_flagging;
        public uint[][] time_offset;
        public float[][] voltage_signal_f1_a;
        public float[][] voltage_signal_f1_b;
        public float[][] voltage_signal_f1_c;
        public float[][] voltage_signal_f2_a;
        public float[][] voltage_signal_f2_b;
        public float[][] voltage_signal_f2_c;
        public float[][] current_signal_f1_a;
        public float[][] current_signal_f1_b;
        public float[][] current_signal_f1_c;
        public float[][] current_signal_f2_a;
        public float[][] current_signal_f2_b;
        public float[][] current_signal_f2_c;

        public Columnizer108(ParquetRowGroupLimits.Limits limits) : base(limits)
        { }

        public Columnizer108() : base(ParquetRowGroupLimits.Recordings)
        {}

        public override int TableId => 108;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable108 row)
        {
            // The post-increment takes the current count as this row's slot and then advances it.
            // Every column is written at this slot.
            var n = RowCount++;

            timestamp_start[n] = time.AsDateTime;
            timestamp_end[n] = row.timestamp_end.AsDateTime;
            sample_count[n] = row.sample_count;
            // Inner arrays are sized from row.sample_count rather than from the length of
            // signal_samples. A count of zero gives empty arrays and the loop below does not run.
            status_flagging[n] = new uint[row.sample_count];
            time_offset[n] = new uint[row.sample_count];
            voltage_signal_f1_a[n] = new float[row.sample_count];
            voltage_signal_f1_b[n] = new float[row.sample_count];
            voltage_signal_f1_c[n] = new float[row.sample_count];
            voltage_signal_f2_a[n] = new float[row.sample_count];
            voltage_signal_f2_b[n] = new float[row.sample_count];
            voltage_signal_f2_c[n] = new float[row.sample_count];
            current_signal_f1_a[n] = new float[row.sample_count];
            current_signal_f1_b[n] = new float[row.sample_count];
            current_signal_f1_c[n] = new float[row.sample_count];
            current_signal_f2_a[n] = new float[row.sample_count];
            current_signal_f2_b[n] = new float[row.sample_count];
            current_signal_f2_c[n] = new float[row.sample_count];

            // Reads signal_samples[0] through signal_samples[sample_count - 1], so the row needs
            // at least sample_count samples.
            for (int i = 0; i < row.sample_count; i++)
            {
                var sample = row.signal_samples[i];
                status_flagging[n][i] = sample.flagging_status;
                time_offset[n][i] = sample.time_offset;
                // Only elements 0, 1 and 2 are read, and they go to a, b and c. For example,
                // voltage_signal_f1 = {1.0, 2.0, 3.0} stores 1.0 in f1_a, 2.0 in f1_b and 3.0 in
                // f1_c at [n][i].
                voltage_signal_f1_a[n][i] = sample.voltage_signal_f1[0];
                voltage_signal_f1_b[n][i] = sample.voltage_signal_f1[1];
                voltage_signal_f1_c[n][i] = sample.voltage_signal_f1[2];
                voltage_signal_f2_a[n][i] = sample.voltage_signal_f2[0];
                voltage_signal_f2_b[n][i] = sample.voltage_signal_f2[1];
                voltage_signal_f2_c[n][i] = sample.voltage_signal_f2[2];
                current_signal_f1_a[n][i] = sample.current_signal_f1[0];
                current_signal_f1_b[n][i] = sample.current_signal_f1[1];
                current_signal_f1_c[n][i] = sample.current_signal_f1[2];
                current_signal_f2_a[n][i] = sample.current_signal_f2[0];
                current_signal_f2_b[n][i] = sample.current_signal_f2[1];
                current_signal_f2_c[n][i] = sample.current_signal_f2[2];
            }
        }

        public override OhcoTable108 GetRow(int index, out DateTime timestamp)
        {
            // The start time comes from its own column and is returned through the out parameter,
            // as in Add it came separately from the row.
            timestamp = timestamp_start[index];
            var result = new OhcoTable108
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                sample_count = sample_count[index],
                signal_samples = new RecordedSignalSampleV2[sample_count[index]]
            };

            // The loop is bounded by the stored count, which equals the inner array lengths that
            // Add allocated for this row.
            for (int i = 0; i < sample_count[index]; i++)
            {
                // Each sample gets new three-element arrays in a, b, c order, which undoes the
                // split done in Add. The order of the initializers does not matter.
                result.signal_samples[i] = new RecordedSignalSampleV2 {
                    time_offset = time_offset[index][i],
                    flagging_status = status_flagging[index][i],
                    current_signal_f1 = new float[]
                    {
                        current_signal_f1_a[index][i],
                        current_signal_f1_b[index][i],
                        current_signal_f1_c[index][i],
                    },
                    current_signal_f2 = new float[]
                    {
                        current_signal_f2_a[index][i],
                        current_signal_f2_b[index][i],
                        current_signal_f2_c[index][i],
                    },
                    voltage_signal_f1 = new float[]
                    {
                        voltage_signal_f1_a[index][i],
                        voltage_signal_f1_b[index][i],
                        voltage_signal_f1_c[index][i],
                    },
                    voltage_signal_f2 = new float[]
                    {
                        voltage_signal_f2_a[index][i],
                        voltage_signal_f2_b[index][i],
                        voltage_signal_f2_c[index][i],
                    },
                        };
            }

            return result;

        } 
    }
}
