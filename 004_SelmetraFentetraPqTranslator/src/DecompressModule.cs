/*
 * Decompresses one input file into an output file, or into Stream.Null when null output is
 * requested, by feeding 65535-byte chunks to Decompressor. Success returns ExitCode.Ok; any
 * exception is logged and returns UnknownError. The work runs synchronously even though a Task is
 * returned.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Selmetra.Fentetra.PqTranslator.CommandLineOptions;
using Selmetra.Fentetra.PqTranslator.Compression;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

internal class DecompressModule
{
    readonly DecompressCommandLineOptions options;
    readonly ILogger log = Log.ForContext<DecompressModule>();

    public DecompressModule(DecompressCommandLineOptions options)
    {
        this.options = options;
    }

    public Task<ExitCode> RunAsync()
    {
        try
        {
            //read
            using (var inputFile = File.Open(options.InputFile, FileMode.Open))
            {
                //write
                using (var outputFile = options.IsNullOutput() ? Stream.Null : File.Create(options.OutputFile))
                {
                    //decompress
                    using(var decompressor = new Decompressor(outputFile))
                    {
                        // The nested usings dispose the decompressor before the output stream it
                        // writes to.
                        var buffer = new byte[65535];
                        int len;

                        // The loop body runs once more after the input ends, so the decompressor
                        // also receives a final zero-length write.
                        do
                        {
                            len = inputFile.Read(buffer, 0, buffer.Length);
                            decompressor.Write(buffer, 0, len);
                        } while (len > 0);
                    }
                }
            }

            return Task.FromResult(ExitCode.Ok);
        }
        catch (Exception ex)
        {
            log.Error(ex, "run failed");
            return Task.FromResult(ExitCode.UnknownError);
        }
    }
}
