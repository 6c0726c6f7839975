using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

namespace Selmetra.Fentetra.PqTranslator
{
  /// <summary>
  /// Writes the row groups of one table into one consumer stream; one instance per table id.
  /// </summary>
  public abstract class Parquetizer
  {
    private readonly CancellationToken cancellationToken;

    protected Parquetizer(CancellationToken cancellationToken)
    {
      this.cancellationToken = cancellationToken;
    }

    /// <summary>
    /// Writes the columnizer's rows as one row group; returns the time spent writing column content.
    /// </summary>
    public Task<TimeSpan> ParquetizeAsync(IColumnizer columnizer, Stream consumer)
    {
      return Parquetize(columnizer, columnizer.DataFields, consumer, cancellationToken);
    }

    protected abstract Task<TimeSpan> Parquetize(IColumnizer columnizer, IList<ParquetField> dataFields, Stream consumer, CancellationToken cancellationToken);

    public abstract Task CloseAsync(Stream consumer);

    /// <summary>
    /// Cuts a capacity-sized column buffer to rowCount, keeping the field's array type.
    /// </summary>
    protected static Array Trim(FieldInfo field, Array array, int rowCount)
    {
      if (array.Length <= rowCount)
        return array;
      var tmp = (Array)Activator.CreateInstance(field.FieldType, rowCount);
      Array.Copy(array, tmp, rowCount);
      return tmp;
    }
  }
}
