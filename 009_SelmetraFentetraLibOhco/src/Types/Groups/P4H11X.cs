using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types.Groups;

/// <summary>
/// One X (min, max, avg) per harmonic h0..h11 for each phase a,b,c,n, phase after phase.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct P4H11X
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
	public X[]	a;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
	public X[]	b;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
	public X[]	c;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
	public X[]	n;
}
