using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types.Groups;

/// <summary>
/// One X (min, max, avg) per harmonic h0..h50 for each phase a,b,c,n, phase after phase.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct P4H50X
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
	public X[]	a;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
	public X[]	b;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
	public X[]	c;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
	public X[]	n;
}
