using Parquet.Data;
using Parquet.Schema;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    /// <summary>
    /// Byte arrays per row; each empty row becomes one null element.
    /// </summary>
    public class ByteArrayCodec : ArrayCodec<byte>
    {
        public override DataColumn CreateColumn(DataField field, Array data) =>
            ArrayCodecHelper.CreateColumn(field, (byte[][])data, (byte i) => (byte)i);

        public override System.Array GetColumnValues(long rowCount, DataColumn column) =>
            ArrayCodecHelper.ParseColumn(rowCount, column, (byte i) => (byte)i);

        /// <summary>
        /// Must stay nullable so empty rows can be stored as null.
        /// </summary>
        protected override bool IsNullable => true;
    }
}
