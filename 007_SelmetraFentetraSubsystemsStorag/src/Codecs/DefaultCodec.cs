/*
 * Writes the array to Parquet unchanged, with the column declared as TParquet, and on read
 * converts the stored column data into a TOhco array through ChangeType.
 */
using Selmetra.Fentetra.Lib.Platform.ClrTypes;
using Parquet.Data;
using Parquet.Schema;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    class DefaultCodec<TOhco, TParquet> : IParquetCodec
    {
        public DataColumn CreateColumn(DataField field, Array data) => 
            new DataColumn(field, data);

        public Array GetColumnValues(long rowCount, DataColumn column) =>
            column.Data.ChangeType(typeof(TOhco[]));

        public DataField CreateColumnDefinition(string name) => 
            new DataField(name, typeof(TParquet));
    }
}
