using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AronVoltageInputToPhase
{
	/// <summary>
	/// Three ushorts, one for each phase, making 6 bytes.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	One value for each phase
	public ushort[]			 map;							//	e.g.: A,B,C
}
