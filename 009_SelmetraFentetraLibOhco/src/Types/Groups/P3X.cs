/*
 * Three packed X min/max/avg triples, 36 bytes, no padding.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types.Groups;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct P3X
{
	public X a;
	public X b;
	public X c;
}
