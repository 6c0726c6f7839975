/*
 * Uses the folder that ran out of space as both the message and FolderPath. It requires an inner
 * exception and copies its HResult through GetFirstRegularHResultError.
 */
using System;
using Selmetra.Fentetra.Lib.Platform.ClrTypes;

namespace Selmetra.Fentetra.PqTranslator;

public class DiskFullException : Exception
{
    public readonly string FolderPath;

    public DiskFullException(string folderPath, Exception inner) : base(folderPath, inner)
    {
        if (inner == null)
        {
            throw new ArgumentNullException(nameof(inner));
        }

        FolderPath = folderPath;
        HResult = inner.GetFirstRegularHResultError();
    }
}
