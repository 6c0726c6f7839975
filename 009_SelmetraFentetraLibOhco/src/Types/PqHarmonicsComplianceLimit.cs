/*
 * Packed harmonic compliance limit: a fixed array of maxima, then a minimum coverage percentage.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// corresponds to PQP_Harmonics_Compliance_Limit.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PqHarmonicsComplianceLimit
{
	/// <summary>
	/// 51 floats take 204 bytes, so the whole struct spans 208.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray,       SizeConst = 51)]
	public float[]	max_value;
	public float	min_compliance_coverage_percentage;
}
