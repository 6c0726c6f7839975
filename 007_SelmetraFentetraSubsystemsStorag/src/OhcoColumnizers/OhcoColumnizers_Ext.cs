/*
 * These columnizers store rows of several small tables column by column, with one array per field
 * indexed by row position. Columnizer16 and Columnizer120 each declare their own columns plus Add
 * and GetRow, which append at RowCount and read one index back into a new row with its timestamp.
 * The version and serial-number classes declare only constructors and a TableId, and inherit
 * everything else from OhcoTableVersionBase. In every class the TableId override repeats the id in
 * its Table attribute. Each parameterless constructor passes ParquetRowGroupLimits.Bigs, except
 * Columnizer120's, which passes ParquetRowGroupLimits.Recordings.
 */
using System;
using System.Runtime.CompilerServices;

using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using static Selmetra.Fentetra.Lib.Ohco.Helpers;
using static Selmetra.Fentetra.Lib.Ohco.Types.Enumerations;
using Parquet;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    /// <summary>
    /// The table holds one byte-array value per row, kept in str next to the timestamp.
    /// </summary>
    [Table(16, "Unit Name", 1)]
    public class Columnizer16 : Columnizer<OhcoTable16>
    {
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        /// <summary>
        /// Stores the row's Bytes value, and GetRow puts the element back into Bytes.
        /// </summary>
        public byte[][] str;

        public Columnizer16(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer16() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 16;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable16 row)
        {
            // Append step: write at the old RowCount, then increase it by one.
            var ix = RowCount++;
            timestamp_start[ix] = time.AsDateTime;
            str[ix] = row.Bytes;
        }

        /// <summary>
        /// index should be below RowCount, so that it reads a slot Add has filled.
        /// </summary>
        public override OhcoTable16 GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];
            return new OhcoTable16()
            {
                Bytes = str[index]
            };
        }
    }

    /// <summary>
    /// Like Columnizer38 through Columnizer45 below, this class differs from the others only in its
    /// row type, its id and its attribute text. Columns, Add and GetRow come from
    /// OhcoTableVersionBase.
    /// </summary>
    [Table(37, "CPU Version", 1)]
    public class Columnizer37 : OhcoTableVersionBase<OhcoTable37>
    {
        /// <summary>
        /// The limits pass through to OhcoTableVersionBase, and the parameterless form uses
        /// ParquetRowGroupLimits.Bigs.
        /// </summary>
        public Columnizer37(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer37() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 37;
    }

    [Table(38, "DSP Version", 1)]
    public class Columnizer38 : OhcoTableVersionBase<OhcoTable38>
    {
        public Columnizer38(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer38() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 38;
    }

    [Table(39, "FPGA Version", 1)]
    public class Columnizer39 : OhcoTableVersionBase<OhcoTable39>
    {
        public Columnizer39(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer39() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 39;
    }

    [Table(40, "BT Version", 1)]
    public class Columnizer40 : OhcoTableVersionBase<OhcoTable40>
    {
        public Columnizer40(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer40() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 40;
    }

    [Table(41, "SMON Version", 1)]
    public class Columnizer41 : OhcoTableVersionBase<OhcoTable41>
    {
        public Columnizer41(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer41() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 41;
    }

    [Table(42, "OHCO Version", 1)]
    public class Columnizer42 : OhcoTableVersionBase<OhcoTable42>
    {
        public Columnizer42(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer42() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 42;
    }
    /// <summary>
    /// Same pattern as the classes above, used for a different row type and id.
    /// </summary>
    [Table(43, "SRAM CPU Version", 1)]
    public class Columnizer43 : OhcoTableVersionBase<OhcoTable43>
    {
        public Columnizer43(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer43() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 43;
    }
    [Table(44, "SRAM DSP Version", 1)]
    public class Columnizer44 : OhcoTableVersionBase<OhcoTable44>
    {
        public Columnizer44(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer44() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 44;
    }
    /// <summary>
    /// Serial numbers use the same base as the version tables, so they are stored with the same
    /// columns.
    /// </summary>
    [Table( 45, "Serial Number",  1)]
    public class Columnizer45 : OhcoTableVersionBase<OhcoTable45>
    {
        public Columnizer45(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        public Columnizer45() : base(ParquetRowGroupLimits.Bigs) { }
        public override int TableId => 45;
    }
    /// <summary>
    /// Unlike the version tables, this class declares its own columns and copies each one by the
    /// same name as the row field.
    /// </summary>
    [Table(120, "Energy Loss Config", 1)]
    public class Columnizer120 : Columnizer<OhcoTable120>
    {
        /// <summary>
        /// Holds the timestamp passed to Add, which OhcoTable120 does not contain.
        /// </summary>
        [Column(Unit.Timestamp)]
        public DateTime[] timestamp_start;
        public int[] extrapolation_period_sec;
        public uint[] fuse_value_amps;
        public uint[] cable_length;
        public float[] cable_area;
        public uint[] cable_impedance_mOhms;
        public uint[] cable_impedanceN_mOhms;
        public float[] loss_ratio_limit;
        public ushort[] line_resistance_method;
        public ushort[] cable_length_unit;
        public ushort[] cable_area_unit;
        public ushort[] cable_material;

        public Columnizer120(ParquetRowGroupLimits.Limits limits) : base(limits) { }
        /// <summary>
        /// The only parameterless constructor in this file that uses
        /// ParquetRowGroupLimits.Recordings instead of Bigs.
        /// </summary>
        public Columnizer120() : base(ParquetRowGroupLimits.Recordings) { }
        public override int TableId => 120;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void Add(OhcoTimestamp time, OhcoTable120 row)
        {
            // With RowCount at 0, the first row lands at index 0 and RowCount becomes 1.
            var ix = RowCount++;
            timestamp_start[ix] = time.AsDateTime;
            extrapolation_period_sec[ix] = row.extrapolation_period_sec;
            fuse_value_amps[ix] = row.fuse_value_amps;
            cable_length[ix] = row.cable_length;
            cable_area[ix] = row.cable_area;
            cable_impedance_mOhms[ix] = row.cable_impedance_mOhms;
            cable_impedanceN_mOhms[ix] = row.cable_impedanceN_mOhms;
            loss_ratio_limit[ix] = row.loss_ratio_limit;
            line_resistance_method[ix] = row.line_resistance_method;
            cable_length_unit[ix] = row.cable_length_unit;
            cable_area_unit[ix] = row.cable_area_unit;
            cable_material[ix] = row.cable_material;
        }

        /// <summary>
        /// Reads each column at index to rebuild the row. Every field maps back one to one, and no
        /// conversion is needed because no field is a timestamp.
        /// </summary>
        public override OhcoTable120 GetRow(int index, out DateTime timestamp)
        {
            timestamp = timestamp_start[index];
            return new OhcoTable120()
            {
                extrapolation_period_sec = extrapolation_period_sec[index],
                fuse_value_amps = fuse_value_amps[index],
                cable_length = cable_length[index],
                cable_area = cable_area[index],
                cable_impedance_mOhms = cable_impedance_mOhms[index],
                cable_impedanceN_mOhms = cable_impedanceN_mOhms[index],
                loss_ratio_limit = loss_ratio_limit[index],
                line_resistance_method = line_resistance_method[index],
                cable_length_unit = cable_length_unit[index],
                cable_area_unit = cable_area_unit[index],
                cable_material = cable_material[index]
            };
        }
    }
}
