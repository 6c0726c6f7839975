using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Total 16 bytes.
/// Trio appendix table 7.
/// Also used in Aron, Simple Recorder.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AronCurrentScaleFactors
{
	/// <summary>
	/// Four floats packed back to back give the stated 16 bytes.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,	SizeConst = 4)]
	public float[]	ph;
}
