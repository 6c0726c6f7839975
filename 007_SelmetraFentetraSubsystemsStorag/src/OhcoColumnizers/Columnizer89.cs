/*
 * Turns OhcoTable89 energy rows into parallel arrays, one per field, and back again. Add writes
 * every field at slot RowCount and GetRow reads the same slot, so both methods must touch the same
 * set of arrays in step.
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
    [Table(89, "Session 10sec. Energy PQ", 1)]
    public class Columnizer89 : Columnizer<OhcoTable89>
    {
        /// <summary>
        /// Holds the timestamp passed to Add, not a field of the row; GetRow hands it back through
        /// its out parameter instead of inside the rebuilt row.
        /// </summary>
        [Column(Unit.Timestamp)] public DateTime[] timestamp_start;
        public DateTime[] timestamp_end;
        public uint[] status_flagging;
        public float[] frequency;

        public Columnizer89(Limits limits) : base(limits) { }
        public Columnizer89() : this(Bigs) { }

        public override int TableId => 89;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(Lib.Ohco.Types.OhcoTimestamp time, OhcoTable89 row)
        {
            // The post-increment takes the current count as this row's slot and then grows
            // RowCount, so rows fill 0, 1, 2 and so on; every array needs room for that index.
            var index = RowCount++;
            timestamp_start[index] = time.AsDateTime;
			timestamp_end[index] = row.timestamp_end.AsDateTime;
			status_flagging[index] = row.status_flagging;
			frequency[index] = row.frequency;
        }

        public override OhcoTable89 GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];
            return new OhcoTable89()
            {
				timestamp_end = Lib.Ohco.Types.OhcoTimestamp.FromDateTime(timestamp_end[index]),
				status_flagging = status_flagging[index],
				frequency = frequency[index],
            };
        }
    }
}
