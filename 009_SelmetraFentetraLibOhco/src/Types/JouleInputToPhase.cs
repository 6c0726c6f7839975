using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Mapping of V and I inputs to A,B,C lines.
/// Joule has three CTs (or current probes), mapped to a phase.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct JouleInputToPhase
{
	/// <summary>
	/// Three ushorts; the same layout describes either the voltage or the current inputs.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]	//	One value for each phase (V or I)
	public ushort[]			 map;							//	e.g.: A,B,C
}
