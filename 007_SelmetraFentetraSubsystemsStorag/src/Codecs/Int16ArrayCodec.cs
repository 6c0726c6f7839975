/*
 * Stores one Int16 array per row through ArrayCodecHelper, converting each element to itself both
 * ways; an empty row is written as one null.
 */
using Parquet.Data;
using Parquet.Schema;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    public class Int16ArrayCodec : ArrayCodec<Int16>
    {
        public override DataColumn CreateColumn(DataField field, Array data) =>
            ArrayCodecHelper.CreateColumn(field, (Int16[][])data, (Int16 i) => (Int16)i);

        public override System.Array GetColumnValues(long rowCount, DataColumn column) =>
            ArrayCodecHelper.ParseColumn(rowCount, column, (Int16 i) => (Int16)i);

        /// <summary>
        /// Must stay true, since ParseColumn casts the column data to a nullable array.
        /// </summary>
        protected override bool IsNullable => true;
    }
}
