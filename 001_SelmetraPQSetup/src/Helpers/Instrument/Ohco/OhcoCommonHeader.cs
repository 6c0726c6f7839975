using System.Runtime.InteropServices;

namespace Selmetra.PQSetup.Helpers.Instrument.Ohco
{
    /// <summary>
    /// Header in front of every Ohco message: its type, the instrument status (0 = ok) and the
    /// message length in bytes including this header. Little-endian, packed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct OhcoCommonHeader
    {
        public ushort MessageType;
        public ushort Status;
        public uint MessageLength;
    }
}
