using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Total 8 bytes.
/// Trio appendix table 9.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AronAuxScaling
{
	/// <summary>
	/// Packed with Pack = 1, so k and d are two 4-byte floats with no padding: 8 bytes.
	/// </summary>
	public float k;
	public float d;
}
