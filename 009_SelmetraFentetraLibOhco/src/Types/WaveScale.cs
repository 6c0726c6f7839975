/*
 * Packed 8-byte float pair: a k factor, then a d offset.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WaveScale
{
	public float	k_factor;
	public float	d_offset;
}
