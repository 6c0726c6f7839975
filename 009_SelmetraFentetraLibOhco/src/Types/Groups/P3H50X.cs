using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types.Groups;

/// <summary>
/// One X (min, max, avg) per harmonic h0..h50 for each phase a,b,c, phase after phase.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct P3H50X
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
	public X[]	a;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
	public X[]	b;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
	public X[]	c;
}
