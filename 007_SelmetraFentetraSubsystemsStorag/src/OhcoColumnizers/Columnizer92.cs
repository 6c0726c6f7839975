/*
 * Stores OhcoTable92 template rows as one array per field, byte arrays included, and rebuilds rows
 * by index. Add fills slot RowCount in each array and then grows it, and GetRow reads that same
 * slot.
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
    [Table(92, "Template Settings", 1)]
    public class Columnizer92 : Columnizer<OhcoTable92>
    {
        [Column(Unit.Timestamp)] public DateTime[] timestamp_start;
        /// <summary>
        /// Each column holds one byte array per row, so these are jagged arrays and rows may differ
        /// in length.
        /// </summary>
        public byte[][] template_id;
        public byte[][] template_name;
        public byte[][] template_standard;

        public Columnizer92(Limits limits) : base(limits) { }
        public Columnizer92() : this(Bigs) { }

        public override int TableId => 92;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(Lib.Ohco.Types.OhcoTimestamp time, OhcoTable92 row)
        {
            var index = RowCount++;
            timestamp_start[index] = time.AsDateTime;
			// Only the array references are stored. Later changes to the row's byte arrays show up
			// in the column, and GetRow hands those same arrays back out.
			template_id[index] = row.template_id;
			template_name[index] = row.template_name;
			template_standard[index] = row.template_standard;
        }

        public override OhcoTable92 GetRow(int index, out DateTime timestamp)
        {
            // The start time comes back only through the out parameter, since the rebuilt row has
            // no timestamp field set here.
            timestamp = timestamp_start[index];
            return new OhcoTable92()
            {
				template_id = template_id[index],
				template_name = template_name[index],
				template_standard = template_standard[index],
            };
        }
    }
}
