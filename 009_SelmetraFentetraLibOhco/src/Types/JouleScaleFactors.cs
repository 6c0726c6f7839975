using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Total 12 bytes.
/// Joule appendix table 8.
/// </summary>
/// <remarks>
/// scaleFactor 1 = Probe.range / 2.0E5.
/// scaleFactor 2 = (Probe.range == 200) ? 1 : 10.
/// </remarks>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct JouleScaleFactors
{
	/// <summary>
	/// Three floats give 12 bytes; a range of 200 gives a second factor of 1, and any other range
	/// gives 10.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]
	public float[]	ph;
}
