/*
 * Records a table whose header was read but whose body failed to parse, keeping the header, raw
 * body block, stream position and the exception raised.
 */
using System;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Lib.Ohco.Reader.Errors
{
    public class CorruptedTableError : IOhcoError
    {
        public IOhcoError.ErrorCode Code => IOhcoError.ErrorCode.CorruptedTable;

        public CorruptedTableError(OhcoTableHeader head, UnmanagedBlock bodyBlock, long position, Exception exception)
        {
            Exception = exception;
            Head = head;
            BodyBlock = bodyBlock;
            Position = position;
        }

        public OhcoTableHeader Head { get; }
        public UnmanagedBlock BodyBlock { get; }
        public long Position { get; }
        public Exception Exception { get; }

        /// <summary>
        /// The id is cast to ushort so the number prints, not the enum name: id 7, length 120,
        /// position 4096 gives "Error reading table 7, payload length 120 on position 4096 (...)".
        /// </summary>
        public string DisplayMessage =>
            $"Error reading table {(ushort) Head.TableId}, payload length {Head.PayloadLength} on position {Position} ({Exception.Message})";
    }
}
