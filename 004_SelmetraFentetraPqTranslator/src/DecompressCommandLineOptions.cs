/*
 * Holds the options of the d verb, which the command line parser fills from arguments. Input and
 * output each come from a file path or else from a named pipe, and the helper methods choose
 * between them. A path that is null, empty or whitespace counts as absent. The output keyword null
 * selects a writer that throws data away. The message size bounds pipe messages; the property
 * initializer makes it 65535 bytes when the option is not given.
 */
using System.Linq;
using System.IO.Pipes;
using CommandLine;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Units;
using Selmetra.Fentetra.PqTranslator.Compression;
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator.CommandLineOptions
{
  [Verb("d", false, HelpText = "Decompress compressed FEL stream\n\n- unpack the fca2 container with 7Zip or similar\n- *.raw is the (possibly compressed) fel file from device\n\nExample for restoring the original fel file:\nPqTranslatorTool.exe d -i #session#1.raw -o #session1.original.fel")]
  internal class DecompressCommandLineOptions
  {
    [Option('i', "input", Required = false, HelpText = "input file. if not specified, data are retrieved from pipe")]
    public string InputFile { get; set; }

    [Option('o', "output", Required = false, HelpText = "output file. if not specified, data are forwarded to pipe. special keyword null stands for null writer - data are thrown away")]
    public string OutputFile { get; set; }

    [Option("pipe", Required = false, HelpText = "name of pipe for data transfer")]
    public string PipeName { get; set; }

    [Option("message-size", Required = false, HelpText = "max size of pipe message in bytes (default 65535)")]
    public  int PipeMessageSize { get; set; } = 65535;

    [Option("mutex", Required = false, HelpText = "mutex to start execution (for debug purposes)")]
    public string MutexName { get; set; }

    [Option('v', "verbose", Required = false, HelpText = "show more info")]
    public bool Verbose { get; set; }

    public bool HasInputFile() { return !string.IsNullOrWhiteSpace(InputFile); }
    public bool HasOutputFile() { return !string.IsNullOrWhiteSpace(OutputFile); }
    /// <summary>
    /// Only the exact, case-sensitive word null matches, so NULL or Null give false here.
    /// </summary>
    public bool IsNullOutput() { return HasOutputFile() && OutputFile == "null"; }
    public bool HasPipe() { return !string.IsNullOrWhiteSpace(PipeName); }
  }
}
