using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Total 12 bytes.
/// Joule appendix table 10.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct JouleCtInfo
{
	/// <summary>
	/// Three ushorts in each array give 6 + 6 = 12 bytes. The arrays must have exactly three
	/// elements.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	Cc enum, three values
	public ushort[]	type;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	Arms, three values
	public ushort[]	range;
}
