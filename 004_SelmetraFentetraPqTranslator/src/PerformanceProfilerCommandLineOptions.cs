using CommandLine;

namespace Selmetra.Fentetra.PqTranslator.CommandLineOptions
{
  /// <summary>
  /// Hidden verb that takes no options.
  /// </summary>
  [Verb("p", false, HelpText = "Performance profiler mode (for development)")]
  internal class PerformanceProfilerCommandLineOptions {}
}
