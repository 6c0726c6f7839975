/*
 * Command-line switches bound by CommandLineParser: two localized labels with placeholder
 * defaults, and one or more required path masks naming the files to zip.
 */
using CommandLine;
using System.Collections.Generic;

namespace Selmetra.Fentetra.ZipMe;

public class CommandLineOptions
{
    [Option("title", Required = false, Default = "-Title-", HelpText = "localized Window title")]
    public string Title { get; set; }
    [Option("cancel", Required = false, Default = "-Cancel-", HelpText = "localized Cancel label")]
    public string Cancel { get; set; }
    [Option("masks", Required = true, HelpText = "log file masks")]
    public IEnumerable<string> Masks { get; set; }
}
