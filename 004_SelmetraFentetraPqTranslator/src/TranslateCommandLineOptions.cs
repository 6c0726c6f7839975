/*
 * Holds the options of the t verb, which translates FEL to Parquet and compresses FEL over a named
 * pipe. The pipe, the green-light mutex and the eof-ack mutex are required; the other options get
 * defaults through the attribute's Default. Integer flags for temp file deletion and download mode
 * become booleans, and any non-zero value means true.
 */
using System.IO.Pipes;
using CommandLine;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.PqTranslator.Compression;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator.CommandLineOptions
{
  [Verb("t", false, HelpText = "Translate FEL to Parquet and compress FEL")]
  internal class TranslateCommandLineOptions
  {
    [Option("pipe", Required = true, HelpText = "name of pipe for data transfer")]
    public string PipeName { get; set; }

    [Option("message-size", Required = false, HelpText = "max size of pipe message in bytes (default 65535)", Default = 65535)]
    public  int PipeMessageSize { get; set; }

    [Option("green-light", Required = true, HelpText = "name of mutex starting the execution")]
    public string GreenLightMutexName { get; set; }

    [Option("eof-ack", Required = true, HelpText = "name of mutex used to acknowledge eof message")]
    public string EofAckMutexName { get; set; }

    [Option("cf", Required = false, HelpText = "fel compression None/GZipStream/Lzma/DiscardData (default None)", Default = Compression.Algorithm.None)]
    public Compression.Algorithm FelCompression { get; set; }

    /// <summary>
    /// The factory turns Auto into Net.
    /// </summary>
    [Option("pq", Required = false, HelpText = "parquetizer type Auto/Net/Sharp (default Auto)", Default = ParquetizerType.Auto)]
    public ParquetizerType ParquetizerType { get; set; }

    /// <summary>
    /// The default Unknown means no codec was requested, so the factory uses only its configured
    /// fallback.
    /// </summary>
    [Option("cp", Required = false, HelpText = "pq compression None/Snappy/Gzip/Brotli/Zstd", Default = ParquetCompressionMethod.Unknown)]
    public ParquetCompressionMethod ParquetCompression { get; set; }

    [Option("tmp", Required = false, HelpText = "tmp folder location (for development)")]
    public string TempFolder { get; set; }

    [Option("tmpd", Required = false, HelpText = "delete tmp files (default 1, for development)", Default = 1)]
    public int DeleteTempFilesRaw { get; set; }
    /// <summary>
    /// For example, tmpd 0 keeps temporary files, while 1 or -1 deletes them.
    /// </summary>
    public bool DeleteTempFiles => DeleteTempFilesRaw != 0;

    [Option("dm", Required = false, HelpText = "1 for download mode (default 1)", Default = 1)]
    public int DownloadModeRaw { get; set; }
    public bool DownloadMode => DownloadModeRaw != 0;

    /// <summary>
    /// The long operands avoid int overflow before the cap applies: 4096 gives 4294967296, which is
    /// capped to 2147483647, while a negative input stays negative.
    /// </summary>
    [Option("rg", Required = false, HelpText = "parquet row group size in MB", Default = 512)]
    public int BigsRowGroupSizeInMegabytes { get; set; }
    /// <summary>
    /// The size is given in megabytes and converted to bytes, for example 512 becomes 536870912.
    /// Values of 2048 and above are capped at int.MaxValue.
    /// </summary>
    public int BigsRowGroupSize => (int)Math.Min(BigsRowGroupSizeInMegabytes * 1024L * 1024L, int.MaxValue);
  }
}
