using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;


/// <summary>
/// Total 8 bytes.
/// Joule appendix table 9.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct JouleAuxScaling
{
	/// <summary>
	/// Two packed floats, 8 bytes.
	/// </summary>
	public float	k;
	public float	d;
}
