/*
 * Base for codecs of per-row arrays: the schema field is a repeated field of the element type, and
 * each subclass decides whether it is nullable.
 */
using Parquet.Data;
using Parquet.Schema;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs
{
    public abstract class ArrayCodec<TElement> : IParquetCodec
    {
        public DataField CreateColumnDefinition(string name) => new DataField(name, typeof(TElement), IsNullable, true);

        protected abstract bool IsNullable { get; }

        public abstract DataColumn CreateColumn(DataField field, System.Array data);

        public abstract System.Array GetColumnValues(long rowCount, DataColumn column);
    }
}
