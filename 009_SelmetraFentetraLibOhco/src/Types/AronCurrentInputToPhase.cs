using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// For the Aron, the fourth current input is not mapped to a phase
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AronCurrentInputToPhase
{
	/// <summary>
	/// Exactly four ushorts (8 bytes) are marshalled; a shorter array fails when marshalled.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 4)]	//	One value for each input
	public ushort[]			 map;							//	e.g.: A,B,C,N
}
