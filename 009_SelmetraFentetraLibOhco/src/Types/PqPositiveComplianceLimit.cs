using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// corresponds to PQP_Positive_Compliance_Limit.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PqPositiveComplianceLimit
{
	/// <summary>
	/// Two packed floats, 8 bytes.
	/// </summary>
	public float	max_value;
	public float	min_compliance_coverage_percentage;
}
