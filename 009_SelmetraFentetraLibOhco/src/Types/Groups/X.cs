/*
 * Packed min, max and average float triple, 12 bytes, no padding.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types.Groups;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct X
{
	public float	min;
	public float	max;
	public float	avg;
}
