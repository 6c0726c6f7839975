using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// With four ushorts in each array, the struct packs to 4 × 2 + 4 × 2 = 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AronCtInfo
{
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 4)]	//	Cc enum, four values
	public ushort[]	type;
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 4)]	//	Arms, four values
	public ushort[]	range;
}
