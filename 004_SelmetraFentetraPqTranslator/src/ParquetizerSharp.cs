using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using ParquetSharp;
using Serilog;
using Column = ParquetSharp.Column;

namespace Selmetra.Fentetra.PqTranslator
{
  /// <summary>
  /// Writes to a temporary file rather than straight to the consumer, and copies that file to the
  /// consumer only on close.
  /// </summary>
  public class ParquetizerSharp : Parquetizer
  {
    private readonly ParquetSharp.Compression compression;
    private readonly TempFileProvider tempFileProvider;
    private string tempFilePath;
    private ParquetFileWriter writer;
    private readonly ILogger log = Serilog.Log.ForContext<ParquetizerSharp>();


    public ParquetizerSharp(CancellationToken cancellationToken, ParquetSharp.Compression compression, TempFileProvider tempFileProvider) : base(cancellationToken)
    {
      this.compression = compression;
      this.tempFileProvider = tempFileProvider;
    }


    /// <summary>
    /// The writer is closed first so the file is complete before it is sent. The temporary file
    /// is deleted afterwards. Without a written table there is no file and nothing is sent.
    /// </summary>
    public override async Task CloseAsync(Stream consumer)
    {
      if (writer == null)
        return;

      // close open file; Close, unlike Dispose, throws when the file cannot be completed
      writer.Close();
      writer.Dispose();
      writer = null;

      // send it 
      await SendFile(consumer);
      DeleteFile();
    }


    protected override Task<TimeSpan> Parquetize(IColumnizer columnizer, IList<ParquetField> dataFields, Stream consumer, CancellationToken cancellationToken)
    {
      var swContent = new Stopwatch();

      // create lazily because we need columns
      if (writer == null) 
        CreateWriter(columnizer);
      
      // write single row group
      using (var rowGroup = writer.AppendRowGroup())
      {
        // write all columns in rowGroup  
        foreach (var dataField in dataFields)
        {
          // Each column array is trimmed to RowCount before writing.
          var data = Trim(dataField.OhcoField, dataField.GetData(columnizer), columnizer.RowCount);
          swContent.Start();
          dataField.WriteColumn(rowGroup, data);
          swContent.Stop();
          // Checked after each column, so cancellation takes effect between columns rather than
          // only between tables.
          if (cancellationToken.IsCancellationRequested) throw new OperationCanceledException(); // faster mid-loop cancellation
        }
      }
            
      return Task.FromResult<TimeSpan>(swContent.Elapsed);
    }


    private async Task SendFile(Stream consumer)
    {
      log.Debug("sending " + tempFilePath);
      
      
      byte[] buf = new byte[65535];
      
      using (var input = File.OpenRead(tempFilePath))
      {
        int n;
        // Stops at the end of the file.
        do
        {
          n = await input.ReadAsync(buf, 0, buf.Length);
          if (n > 0) 
            await consumer.WriteAsync(buf, 0, n);
        } while (n > 0);
      }
      
      log.Debug("sending " + tempFilePath + " finished");
    }


    private void CreateWriter(IColumnizer columnizer)
    {
      // The file name is derived from the table id, so each table gets its own temporary file.
      tempFilePath = tempFileProvider.GetFilePath($"pqsharp{columnizer.TableId}");
      
      var cols = columnizer.DataFields.Select(n => n.CreateParquetSharpColumn()).ToArray();

      using (var builder = new WriterPropertiesBuilder())
      {
        builder.Compression(compression);
        builder.Encoding(ParquetSharp.Encoding.Plain);// worked best...
        builder.DisableDictionary(); // ...without dictionary
        var writerProperties = builder.Build();
        writer = new ParquetFileWriter(tempFilePath, cols, writerProperties);
      }
    }


    private void DeleteFile()
    {
      log.Debug("deleting file " + tempFilePath);
      try
      {
        File.Delete(tempFilePath);
      }
      catch (Exception e)
      {
        log.Error(e, "failed to delete " + tempFilePath);
      }
    }
  }
}
