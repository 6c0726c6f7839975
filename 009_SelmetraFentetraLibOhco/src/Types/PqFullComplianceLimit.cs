/*
 * Packed 8-byte pair of deviation bounds in percent, without the coverage field of
 * PqComplianceLimit.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// corresponds to PQP_Full_Compliance_Limit.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PqFullComplianceLimit
{
	public float	max_negative_deviation_percentage;
	public float	max_positive_deviation_percentage;
}
