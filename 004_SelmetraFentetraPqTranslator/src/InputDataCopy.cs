using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selmetra.Fentetra.Lib.ClrTypeHelper;
using Selmetra.Fentetra.Lib.Units;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator
{
  /// <summary>
  /// Copies everything read from the input pipe into a file, then hands that file back rewound to
  /// the start so it can be read again.
  /// </summary>
  internal class InputDataCopy : IDisposable
  {
    public readonly FileStream Stream;


    private InputDataCopy(FileStream stream){Stream = stream;}


    /// <summary>
    /// Blocks until the pipe reports end of data, the token is cancelled or no read completes
    /// within readTimeout. On any failure the file is closed before the error is rethrown, so with
    /// deleteOnClose nothing is left behind.
    /// </summary>
    public static InputDataCopy Create(
      InputPipeProtocol protocol,
      int messageSize,
      string filePath, 
      bool deleteOnClose,
      TimeSpan readTimeout,
      CancellationToken cancellationToken)
    {
      var swNow = Stopwatch.StartNew();
      var log = Serilog.Log.ForContext<InputDataCopy>();

      FileStream file = null;
      Exception loopError = null;
      Thread thread = null;

      try
      {
        file = deleteOnClose
          ? File.Create(filePath, 65535, FileOptions.DeleteOnClose)
          : File.Create(filePath, 65535);

        // The copy runs on its own thread, and the monitor ends a read that hangs by cancelling
        // the read's token.
        thread = new Thread((arg) =>
        {
          ThreadSafeStopwatch timeoutStopwatch = new ThreadSafeStopwatch();
          CancellationTokenSource timeoutMonitorStopper = new CancellationTokenSource();
          CancellationTokenSource readStopper = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
          // Checks once per second, so a hung read is caught between readTimeout and roughly one
          // second later.
          Task<Task> timeoutMonitor = new Task<Task>(async () =>
          {
            while (!timeoutMonitorStopper.IsCancellationRequested)
            {
              if (timeoutStopwatch.Elapsed > readTimeout)
              {
                // The error is set before the cancel. The catch block then keeps it instead of
                // overwriting it with the error of the cancelled read.
                loopError = new PipeException($"copy read timeout {readTimeout}");
                readStopper.Cancel();
                break;
              }
              try
              {
                await Task.Delay(1000, timeoutMonitorStopper.Token);
              }
              catch (OperationCanceledException)
              {
                break;
              }
            }
          });
          timeoutMonitor.Start();
          
          try
          {
            var buffer = new byte[messageSize];

            while (!cancellationToken.IsCancellationRequested)
            {
              // The stopwatch runs only while a read is pending. Time spent writing to the file
              // never counts toward the timeout.
              timeoutStopwatch.Start();
              var n = protocol.ReadAsync(buffer, 0, buffer.Length, readStopper.Token).Result;
              timeoutStopwatch.Reset();

              // A zero-byte read is the only normal end of the copy.
              if (n == 0) break;  // eof
              file.WriteAsync(buffer, 0, n, cancellationToken).Wait(cancellationToken);
            }
          }
          catch (OperationCanceledException ex)
          {
            log.Debug(ex, "copy canceled");
            loopError = ex;
          }
          catch (Exception ex)
          {
            // An error already set by the monitor takes priority over the exception caused by the
            // cancel.
            if (loopError == null)
            {
              // The HRESULT is searched through the whole exception chain, because a disk-full
              // error can arrive wrapped in an AggregateException from Wait or Result.
              if (ex.EnumerateExceptions(true).Any(n => n.HResult == unchecked((int)HResult.ErrorDiskFull))) 
                loopError = new DiskFullException(Path.GetDirectoryName(filePath), ex);
              else
                loopError = ex;
            }
          }
          finally
          {
            // Stop the monitor and wait for it before the thread ends, so it can no longer cancel
            // the read or overwrite loopError.
            timeoutMonitorStopper.Cancel();
            timeoutMonitor.Unwrap().Wait();
          }
        });
        
        thread.Start((thread, file));
        thread.Join();

        if (loopError != null)
          throw loopError;

        var fileSizeBinary = BinaryNumber.FromValue(file.Length, "B").Beautify();

        log.Debug($"copy finished after {swNow.Elapsed}, {file.Length}B ({fileSizeBinary}) transferred");

        // Flush and rewind before handing the stream over, so the reader starts at byte 0.
        file.Flush();
        file.Seek(0L, SeekOrigin.Begin);      
        return new InputDataCopy(file);
      }
      catch
      {
        file?.Close();
        throw;
      }
    }


    public void Dispose()
    {
      Stream?.Dispose();
    }
  }
}
