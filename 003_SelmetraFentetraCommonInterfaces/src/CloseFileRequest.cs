/*
 * Carries the exception that goes with a request to close a file.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces;

public class CloseFileRequest(Exception error)
{
    public readonly Exception Error = error;
}
