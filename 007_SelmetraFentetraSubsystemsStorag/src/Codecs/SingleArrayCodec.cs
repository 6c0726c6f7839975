/*
 * Stores one float array per row through ArrayCodecHelper with an identity conversion both ways,
 * as a nullable repeated column where an empty row becomes a null.
 */
using Parquet.Data;
using Parquet.Schema;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    public class SingleArrayCodec : ArrayCodec<float>
    {
        public override DataColumn CreateColumn(DataField field, Array data) =>
            ArrayCodecHelper.CreateColumn(field, (float[][])data, (float i) => (float)i);

        public override System.Array GetColumnValues(long rowCount, DataColumn column) =>
            ArrayCodecHelper.ParseColumn(rowCount, column, (float i) => (float)i);

        protected override bool IsNullable => true;
    }
}
