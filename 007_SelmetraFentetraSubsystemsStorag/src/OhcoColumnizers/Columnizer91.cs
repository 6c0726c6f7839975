/*
 * Lays OhcoTable91 event rows out as one array per field and restores them by index. Add writes
 * each field at slot RowCount and GetRow reads the same slot back. Several fields are converted on
 * the way in and converted back on the way out, so a field added to one method needs its mirror in
 * the other.
 */
using System;
using System.Runtime.CompilerServices;

using Parquet;
using Parquet.Schema;

using Selmetra.Fentetra.Lib.Platform;

using Selmetra.Fentetra.Lib.Ohco;
using Selmetra.Fentetra.Lib.Ohco.Tables;

using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using static Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.ParquetRowGroupLimits;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [Table(91, "Event Record PQ", 2)]
    public class Columnizer91 : Columnizer<OhcoTable91>
    {
        [Column(Unit.Timestamp)] public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        public uint[] id;
        public short[] type;
        public ushort[] phase;
        public float[] value;
        public float[] depth;
        public uint[] severity;
        /// <summary>
        /// These six columns keep timestamps as file-time longs, not DateTime. They are written
        /// with AsFileTime and read with FromFileTime, and the two must stay paired for the values
        /// to come back unchanged.
        /// </summary>
        public long[] timestamp_wave_start;
        public long[] timestamp_wave_end;
        public long[] timestamp_rms_start;
        public long[] timestamp_rms_end;
        public long[] timestamp_msv_start;
        public long[] timestamp_msv_end;

        public Columnizer91(Limits limits) : base(limits) { }
        /// <summary>
        /// Unlike the other columnizers in this document, which default to Bigs, the parameterless
        /// constructor here uses the Recordings limits.
        /// </summary>
        public Columnizer91() : this(Recordings) { }

        public override int TableId => 91;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(Lib.Ohco.Types.OhcoTimestamp time, OhcoTable91 row)
        {
            // The value RowCount had before the increment is this row's slot, so the first event
            // lands at 0 and the count then reads 1.
            var index = RowCount++;
            timestamp_start[index] = time.AsDateTime;
			timestamp_end[index] = row.timestamp_end.AsDateTime;
			id[index] = row.id;
			// The event type and phase enums are narrowed to short and ushort for storage, and
			// GetRow casts them back. A value comes back unchanged only if it fits the narrower
			// type.
			type[index] = (short)row.type;
			phase[index] = (ushort)row.phase;
			value[index] = row.value;
			depth[index] = row.depth;
			severity[index] = row.severity;
			timestamp_wave_start[index] = row.timestamp_wave_start.AsFileTime;
			timestamp_wave_end[index] = row.timestamp_wave_end.AsFileTime;
			timestamp_rms_start[index] = row.timestamp_rms_start.AsFileTime;
			timestamp_rms_end[index] = row.timestamp_rms_end.AsFileTime;
			timestamp_msv_start[index] = row.timestamp_msv_start.AsFileTime;
			timestamp_msv_end[index] = row.timestamp_msv_end.AsFileTime;
        }

        public override OhcoTable91 GetRow(int index, out DateTime timestamp)
        {
            // The row's start time lives in timestamp_start and is returned through the out
            // parameter, not inside the rebuilt OhcoTable91.
            timestamp = timestamp_start[index];
            return new OhcoTable91()
            {
				timestamp_end = Lib.Ohco.Types.OhcoTimestamp.FromDateTime(timestamp_end[index]),
				id = id[index],
				type = (Lib.Ohco.Types.JohcoEventType)type[index],
				phase = (Lib.Ohco.Types.JohcoEventPhase)phase[index],
				value = value[index],
				depth = depth[index],
				severity = severity[index],
				timestamp_wave_start = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_wave_start[index]),
				timestamp_wave_end = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_wave_end[index]),
				timestamp_rms_start = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_rms_start[index]),
				timestamp_rms_end = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_rms_end[index]),
				timestamp_msv_start = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_msv_start[index]),
				timestamp_msv_end = Lib.Ohco.Types.OhcoTimestamp.FromFileTime(timestamp_msv_end[index]),
            };
        }
    }
}
