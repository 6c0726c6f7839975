using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Total 12 bytes.
/// Trio appendix table 6.
/// Also used in Aron, Simple Recorder.
/// </summary>
/// <remarks>
/// scaleFactor 1 = Probe.range / 2.0E5.
/// scaleFactor 2 = (Probe.range == 200) ? 1 : 10.
/// </remarks>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AronVoltageScaleFactors
{
	/// <summary>
	/// Three floats give 12 bytes. For example, with a range of 200 the first factor is 200 / 2.0E5
	/// = 0.001 and the second is 1.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 3)]
	public float[]	ph;
}
