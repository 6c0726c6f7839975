using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RecordedTransientSample
{
    /// <summary>
    /// Four shorts (8 bytes) are read, although only three phases are named.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]    //  A,B,C
    public short[]          voltage_sample;                 //	This table also has a reserved short, for a total of 4.
}
