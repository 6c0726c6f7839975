/*
 * Exception for a path that already exists; Message always reads as the stored Path followed by "
 * already exists".
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions;

public class FileAlreadyExistsException(string path) : Exception(path)
{
    public readonly string Path = path;

    private FileAlreadyExistsException() : this(null)
    {
    }

    public override string Message => Path + " already exists";
}
