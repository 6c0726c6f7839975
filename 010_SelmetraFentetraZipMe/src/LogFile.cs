/*
 * A matched file's path and its byte size read when it was found, kept with the mask that matched
 * it.
 */
namespace Selmetra.Fentetra.ZipMe;

internal class LogFile
{
    private readonly string mask;
    public readonly string Path;
    public readonly long Length;

    public LogFile(string mask, string path, long length)
    {
        Path = path;
        Length = length;
        this.mask = mask;
    }
}
