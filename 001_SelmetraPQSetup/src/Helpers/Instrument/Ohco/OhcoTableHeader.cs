using System.Runtime.InteropServices;

namespace Selmetra.PQSetup.Helpers.Instrument.Ohco
{
    /// <summary>
    /// The 16-byte header in front of every Ohco table: id, a reserved word, the table length
    /// including this header, and the time stamp (FILETIME, UTC).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct OhcoTableHeader
    {
        public ushort TableId;
        public ushort Reserved;
        public int TableLength;
        public long Timestamp;
    }
}
