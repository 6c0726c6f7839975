/*
 * Stores one UInt16 array per row as a nullable repeated column through ArrayCodecHelper; elements
 * are converted to themselves and empty rows round-trip as one null.
 */
using Parquet.Data;
using Parquet.Schema;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    class UInt16ArrayCodec : ArrayCodec<UInt16>
    {
        public override DataColumn CreateColumn(DataField field, Array data) =>
            ArrayCodecHelper.CreateColumn(field, (UInt16[][])data, (UInt16 i) => (UInt16)i);

        public override System.Array GetColumnValues(long rowCount, DataColumn column) =>
            ArrayCodecHelper.ParseColumn(rowCount, column, (UInt16 i) => (UInt16)i);

        protected override bool IsNullable => true;
    }
}
