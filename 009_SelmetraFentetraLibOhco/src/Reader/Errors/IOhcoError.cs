/*
 * Common shape for table read errors. Each one carries a code, the table header, the raw body
 * block, the stream position and an optional exception, so callers can log or skip a table.
 */
using System;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Lib.Ohco.Reader.Errors
{
    public interface IOhcoError
    {
        enum ErrorCode
        {
            UnknownTable = 1,
            /// <summary>
            /// Implicitly numbered 2, following UnknownTable = 1.
            /// </summary>
            CorruptedTable
        }

        ErrorCode Code { get; }
        Exception Exception { get; }
        string DisplayMessage { get; }
        OhcoTableHeader Head { get; }
        UnmanagedBlock BodyBlock { get; }

        /// <summary>
        /// Position from the beginning of ohco data lake.
        /// </summary>
        long Position { get; }
    }
}
