using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Parquet;
using Parquet.Data;

namespace Selmetra.Fentetra.PqTranslator
{
  /// <summary>
  /// Streams Parquet directly into the consumer. The writer is created on the first table and
  /// reused until the parquetizer is closed.
  /// </summary>
  public class ParquetizerNet : Parquetizer
  {
    private readonly CompressionMethod compression;

    private ParquetWriter writer;


    public ParquetizerNet(CancellationToken cancellationToken, CompressionMethod compression) : base(cancellationToken)
    {
      this.compression = compression;
    }


    /// <summary>
    /// Each call appends one row group to the writer.
    /// </summary>
    protected override Task<TimeSpan> Parquetize(IColumnizer columnizer, IList<ParquetField> dataFields, Stream consumer, CancellationToken cancellationToken)
    {
      var swContent = new Stopwatch();

      // create lazily because we need columns
      if (writer == null) 
        CreateWriter(columnizer, consumer);
      
      // write single row group
      using (ParquetRowGroupWriter rowGroup = writer.CreateRowGroup())
      {
        // write all columns in rowGroup  
        foreach (var dataField in dataFields)
        {
          var data = Trim(dataField.OhcoField, (Array)dataField.OhcoField.GetValue(columnizer), columnizer.RowCount);
          swContent.Start();
          dataField.WriteColumn(rowGroup, data);
          swContent.Stop();
          if (cancellationToken.IsCancellationRequested) throw new OperationCanceledException(); // faster mid-loop cancellation
        }
      }
            
      return Task.FromResult<TimeSpan>(swContent.Elapsed);
    }


    public override Task CloseAsync(Stream consumer)
    {
      // Disposing the writer writes the Parquet footer into the consumer.
      writer?.Dispose();
      writer = null;

      return Task.CompletedTask;
    }

    
    private void CreateWriter(IColumnizer columnizer, Stream consumer)
    {
      var schema = new Schema(columnizer.DataFields.Select(n => n.DataField).ToArray());

      writer = new ParquetWriter(schema, consumer)
      {
        CompressionMethod = compression
      };

      // The Gzip level is set explicitly to 6. Other codecs keep the library default.
      if (compression == CompressionMethod.Gzip)
        writer.CompressionLevel = 6;
    }
  }                                          
}
