/*
 * Records a table whose header has an id the reader does not recognise, keeping the header, raw
 * body block and position for reporting.
 */
using System;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Lib.Ohco.Reader.Errors
{
    public class UnknownTableError : IOhcoError
    {
        public IOhcoError.ErrorCode Code => IOhcoError.ErrorCode.UnknownTable;
        /// <summary>
        /// Always null; the constructor takes no exception.
        /// </summary>
        public Exception Exception => null;

        public UnknownTableError(OhcoTableHeader head, UnmanagedBlock bodyBlock, long position)
        {
            Head = head;
            BodyBlock = bodyBlock;
            Position = position;
        }

        public OhcoTableHeader Head { get; }
        public UnmanagedBlock BodyBlock { get; }
        public long Position { get; }
        
        /// <summary>
        /// Id 9, length 32, position 512 gives "unknown table 9 payloadLen 32 on position 512".
        /// </summary>
        public string DisplayMessage =>
            $"unknown table {(ushort) Head.TableId} payloadLen {Head.PayloadLength} on position {Position}";
    }
}
