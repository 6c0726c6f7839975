/*
 * Same 12-byte packed layout as X: min, max, average floats.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct MinMaxAvg
{
	public float mn;
	public float mx;
	public float av;
}
