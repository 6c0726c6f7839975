using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// Scaling of transient samples, value = k_factor * sample + d_offset; two packed floats, 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TransientScale
{
	public float	k_factor;
	public float	d_offset;
}
