namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Process exit code of every module; Main returns it as the process exit code.
/// </summary>
public enum ExitCode
{
    Ok = 0,
    TranslatorFailed = 1,
    PipeError = 2,
    DiskFull = 3,
    UnknownError = 4,
}
