using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Parquet;
using Parquet.Schema;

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

    /// <summary>
    /// The fields the writer's schema was built from. Each columnizer instance has DataFields of its
    /// own, and Parquet.Net writes only through fields attached to the writer's schema.
    /// </summary>
    private IList<ParquetField> schemaFields;


    public ParquetizerNet(CancellationToken cancellationToken, CompressionMethod compression) : base(cancellationToken)
    {
      this.compression = compression;
    }


    /// <summary>
    /// Each call appends one row group to the writer.
    /// </summary>
    protected override async Task<TimeSpan> Parquetize(IColumnizer columnizer, IList<ParquetField> dataFields, Stream consumer, CancellationToken cancellationToken)
    {
      var swContent = new Stopwatch();

      // create lazily because we need columns
      if (writer == null) 
        await CreateWriterAsync(columnizer, consumer);
      dataFields = schemaFields;
      
      // write single row group
      using (ParquetRowGroupWriter rowGroup = writer.CreateRowGroup())
      {
        // write all columns in rowGroup  
        foreach (var dataField in dataFields)
        {
          var data = Trim(dataField.OhcoField, dataField.GetData(columnizer), columnizer.RowCount);
          swContent.Start();
          await dataField.WriteColumn(rowGroup, data);
          swContent.Stop();
          if (cancellationToken.IsCancellationRequested) throw new OperationCanceledException(); // faster mid-loop cancellation
        }
      }
            
      return swContent.Elapsed;
    }


    public override async Task CloseAsync(Stream consumer)
    {
      // Disposing the writer writes the Parquet footer into the consumer.
      if (writer != null)
        await writer.DisposeAsync();
      writer = null;
    }

    
    private async Task CreateWriterAsync(IColumnizer columnizer, Stream consumer)
    {
      schemaFields = columnizer.DataFields;
      var schema = new ParquetSchema(schemaFields.Select(n => n.DataField).ToArray());

      var options = new ParquetOptions { CompressionMethod = compression };

      // Gzip is set explicitly to the optimal level. Other codecs keep the library default.
      if (compression == CompressionMethod.Gzip)
        options.CompressionLevel = System.IO.Compression.CompressionLevel.Optimal;

      writer = await ParquetWriter.CreateAsync(schema, consumer, options);
    }
  }                                          
}
