/*
 * Packed 12-byte compliance limit: negative and positive deviation bounds plus a minimum coverage,
 * all percentages.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// corresponds to PQP_Compliance_Limit.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PqComplianceLimit
{
	public float	max_negative_deviation_percentage;
	public float	max_positive_deviation_percentage;
	public float	min_compliance_coverage_percentage;
}
