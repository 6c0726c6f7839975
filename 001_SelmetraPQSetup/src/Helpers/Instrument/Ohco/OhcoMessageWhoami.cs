using System.Runtime.InteropServices;

namespace Selmetra.PQSetup.Helpers.Instrument.Ohco
{
    /// <summary>
    /// The whoami (identify) message. The discovery broadcasts it; an instrument answers with the
    /// same message followed by string tables (OhcoTableHeader, UTF-16LE text, 2-byte NUL) in
    /// EnumWhoAmI order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal class OhcoMessageWhoami
    {
        public OhcoCommonHeader OhcoCommonHeader;

        public OhcoMessageWhoami()
        {
            OhcoCommonHeader.MessageType = (ushort)EnumMessageType.CmdIdentify;
            OhcoCommonHeader.MessageLength = (uint)Marshal.SizeOf<OhcoMessageWhoami>();
        }
    }
}
