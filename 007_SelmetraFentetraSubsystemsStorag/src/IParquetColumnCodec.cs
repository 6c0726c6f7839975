using Parquet;
using Parquet.Schema;
using System;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

/// <summary>
/// Defines how a column of OHCO data is encoded as a parquet data column.
/// Produced by a codec factory.
/// </summary>
public interface IParquetColumnCodec
{
    /// <summary>
    /// rows must be an array of exactly the type the codec was registered for, or the cast inside
    /// the codec throws.
    /// </summary>
    Task WriteAsync(ParquetRowGroupWriter writer, DataField field, Array rows);
    Task<Array> ReadAsync(ParquetRowGroupReader reader, DataField field);
    /// <summary>
    /// The field built here must be the one passed to WriteAsync and ReadAsync for the same column.
    /// </summary>
    DataField CreateDataField(String name);
}
