/*
 * Like P3X plus a fourth triple n, packed without padding.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types.Groups;

/// <summary>
/// Total 48 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct P4X
{
	public X	a;
	public X	b;
	public X	c;
	public X	n;
}
