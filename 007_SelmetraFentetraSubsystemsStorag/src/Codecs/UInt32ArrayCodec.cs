/*
 * Stores one uint array per row through ArrayCodecHelper with an identity conversion; the column
 * is nullable so an empty row can be written as a null.
 */
using Parquet.Data;
using Parquet.Schema;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    public class UInt32ArrayCodec : ArrayCodec<uint>
    {
        public override DataColumn CreateColumn(DataField field, Array data) =>
            ArrayCodecHelper.CreateColumn(field, (uint[][])data, (uint i) => (uint)i);

        public override System.Array GetColumnValues(long rowCount, DataColumn column) =>
            ArrayCodecHelper.ParseColumn(rowCount, column, (uint i) => (uint)i);

        protected override bool IsNullable => true;
    }
}
