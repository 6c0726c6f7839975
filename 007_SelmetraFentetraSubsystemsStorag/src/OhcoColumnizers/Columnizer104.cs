/*
 * Flattens OhcoTable104 rows into parallel column arrays and rebuilds rows from them. Add takes a
 * row and its start time and claims the next row slot through RowCount. It then spreads the four
 * voltage and four current entries of each half-cycle sample across sixteen jagged columns, one
 * per channel and field. GetRow reads the same slot back and reassembles the nested
 * RecordedHalfCycleSampleV2 objects, so both methods must keep the same mapping of index to
 * channel (0 to a, 1 to b, 2 to c, 3 to n). The column arrays are written by index and never
 * created here, so they must already have room for each row before Add runs.
 */
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// The first attribute argument and TableId are both 104, so a change to one needs checking
    /// against the other.
    /// </summary>
    [Table(104, "Event Recorded Hcycle PQ", 2)]
    public class Columnizer104 : Columnizer<OhcoTable104>
    {
        /// <summary>
        /// One entry per row. The start time comes from the time argument of Add, not from the row
        /// itself.
        /// </summary>
        public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        /// <summary>
        /// Per row, the number of half-cycle samples. It sets the length of every inner array in
        /// the sixteen jagged columns for that row.
        /// </summary>
        public uint[] sample_count;
        /// <summary>
        /// Jagged columns: the outer index is the row and the inner index is the sample within that
        /// row. Suffixes a, b, c and n take entries 0, 1, 2 and 3 of a sample's voltage_sample
        /// array.
        /// </summary>
        public uint[][] voltage_time_offset_a;
        public uint[][] voltage_time_offset_b;
        public uint[][] voltage_time_offset_c;
        public uint[][] voltage_time_offset_n;

        /// <summary>
        /// Same layout as the voltage offsets, filled from entries 0 to 3 of each sample's
        /// current_sample.
        /// </summary>
        public uint[][] current_time_offset_a;
        public uint[][] current_time_offset_b;
        public uint[][] current_time_offset_c;
        public uint[][] current_time_offset_n;

        /// <summary>
        /// Per-sample values stored beside the offset columns of the same channel, so offset and
        /// value at the same row and sample index belong together.
        /// </summary>
        public float[][] voltage_value_a;
        public float[][] voltage_value_b;
        public float[][] voltage_value_c;
        public float[][] voltage_value_n;

        public float[][] current_value_a;
        public float[][] current_value_b;
        public float[][] current_value_c;
        public float[][] current_value_n;

        /// <summary>
        /// Lets the caller choose the row-group limits. The parameterless constructor below uses
        /// ParquetRowGroupLimits.Recordings.
        /// </summary>
        public Columnizer104(ParquetRowGroupLimits.Limits limits) : base(limits)
        {
        }

        public Columnizer104() : base(ParquetRowGroupLimits.Recordings)
        {
        }

        public override int TableId => 104;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable104 row)
        {
            // Post-increment, so the first row lands in slot 0 and leaves RowCount at 1. Nothing
            // here checks the bound, so the columns must already have room for this slot.
            int rowIndex = RowCount++;
            timestamp_start[rowIndex] = time.AsDateTime;
            timestamp_end[rowIndex] = row.timestamp_end.AsDateTime;
            sample_count[rowIndex] = row.sample_count;
            // Each channel gets a fresh inner array sized from sample_count. For example, a row
            // with sample_count 3 gets sixteen arrays of length 3, while a count of 0 gives empty
            // arrays and the loop never runs.
            voltage_time_offset_a[rowIndex] = new uint[row.sample_count];
            voltage_time_offset_b[rowIndex] = new uint[row.sample_count];
            voltage_time_offset_c[rowIndex] = new uint[row.sample_count];
            voltage_time_offset_n[rowIndex] = new uint[row.sample_count];
            current_time_offset_a[rowIndex] = new uint[row.sample_count];
            current_time_offset_b[rowIndex] = new uint[row.sample_count];
            current_time_offset_c[rowIndex] = new uint[row.sample_count];
            current_time_offset_n[rowIndex] = new uint[row.sample_count];
            voltage_value_a[rowIndex] = new float[row.sample_count];
            voltage_value_b[rowIndex] = new float[row.sample_count];
            voltage_value_c[rowIndex] = new float[row.sample_count];
            voltage_value_n[rowIndex] = new float[row.sample_count];
            current_value_a[rowIndex] = new float[row.sample_count];
            current_value_b[rowIndex] = new float[row.sample_count];
            current_value_c[rowIndex] = new float[row.sample_count];
            current_value_n[rowIndex] = new float[row.sample_count];
            // Reads the first sample_count entries of hcycle_samples. The row must carry at least
            // that many, and each sample needs at least four voltage and four current entries, or
            // the indexing throws.
            for (int index = 0; index < row.sample_count; ++index)
            {
                RecordedHalfCycleSampleV2 hCycleSample = row.hcycle_samples[index];
                voltage_time_offset_a[rowIndex][index] = hCycleSample.voltage_sample[0].time_offset;
                voltage_time_offset_b[rowIndex][index] = hCycleSample.voltage_sample[1].time_offset;
                voltage_time_offset_c[rowIndex][index] = hCycleSample.voltage_sample[2].time_offset;
                voltage_time_offset_n[rowIndex][index] = hCycleSample.voltage_sample[3].time_offset;

                current_time_offset_a[rowIndex][index] = hCycleSample.current_sample[0].time_offset;
                current_time_offset_b[rowIndex][index] = hCycleSample.current_sample[1].time_offset;
                current_time_offset_c[rowIndex][index] = hCycleSample.current_sample[2].time_offset;
                current_time_offset_n[rowIndex][index] = hCycleSample.current_sample[3].time_offset;

                voltage_value_a[rowIndex][index] = hCycleSample.voltage_sample[0].value;
                voltage_value_b[rowIndex][index] = hCycleSample.voltage_sample[1].value;
                voltage_value_c[rowIndex][index] = hCycleSample.voltage_sample[2].value;
                voltage_value_n[rowIndex][index] = hCycleSample.voltage_sample[3].value;

                current_value_a[rowIndex][index] = hCycleSample.current_sample[0].value;
                current_value_b[rowIndex][index] = hCycleSample.current_sample[1].value;
                current_value_c[rowIndex][index] = hCycleSample.current_sample[2].value;
                current_value_n[rowIndex][index] = hCycleSample.current_sample[3].value;
            }
        }

        /// <summary>
        /// Rebuilds the row stored at index. The start time is returned through timestamp instead
        /// of being set on the result.
        /// </summary>
        public override OhcoTable104 GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];
            // timestamp_end goes back through OhcoTimestamp.FromDateTime, the reverse of the
            // AsDateTime call in Add, and hcycle_samples is sized from the stored count.
            OhcoTable104 result = new OhcoTable104()
            {
                timestamp_end = OhcoTimestamp.FromDateTime(timestamp_end[index]),
                sample_count = sample_count[index],
                hcycle_samples = new RecordedHalfCycleSampleV2[sample_count[index]]
            };
            for (int sampleIndex = 0; sampleIndex < sample_count[index]; sampleIndex++)
            {
                // Each sample gets new four-entry HalfCycleData arrays in a, b, c, n order. Each
                // entry pairs the offset and value columns of one channel, matching the indices
                // Add read them from.
                result.hcycle_samples[sampleIndex] = new RecordedHalfCycleSampleV2()
                {
                    voltage_sample = new HalfCycleData[]
                    {
                        new HalfCycleData()
                        {
                            // A and b entries use the same sampleIndex into their own columns. A
                            // stored row shorter than sample_count would throw here.
                            time_offset = voltage_time_offset_a[index][sampleIndex],
                            value = voltage_value_a[index][sampleIndex]
                        },
                        new HalfCycleData()
                        {
                            time_offset = voltage_time_offset_b[index][sampleIndex],
                            value = voltage_value_b[index][sampleIndex]
                        },
                        new HalfCycleData()
                        {
                            time_offset = voltage_time_offset_c[index][sampleIndex],
                            value = voltage_value_c[index][sampleIndex]
                        },
                        new HalfCycleData()
                        {
                            time_offset = voltage_time_offset_n[index][sampleIndex],
                            value = voltage_value_n[index][sampleIndex]
                        }
                    },
                    current_sample = new HalfCycleData[]
                    {
                        new HalfCycleData()
                        {
                            time_offset = current_time_offset_a[index][sampleIndex],
                            value = current_value_a[index][sampleIndex]
                        },
                        new HalfCycleData()
                        {
                            time_offset = current_time_offset_b[index][sampleIndex],
                            value = current_value_b[index][sampleIndex]
                        },
                        new HalfCycleData()
                        {
                            time_offset = current_time_offset_c[index][sampleIndex],
                            value = current_value_c[index][sampleIndex]
                        },
                        new HalfCycleData()
                        {
                            time_offset = current_time_offset_n[index][sampleIndex],
                            value = current_value_n[index][sampleIndex]
                        }
                    }
                };
            }
            // The returned row holds newly built sample objects and arrays, not the inner column
            // arrays themselves.
            return result;
        }
    }
}
