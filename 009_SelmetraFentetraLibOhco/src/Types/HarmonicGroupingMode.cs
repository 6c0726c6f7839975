/*
 * Harmonic grouping choices as 16-bit codes numbered from zero in order.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;

public enum HarmonicGroupingMode : ushort
{
	Components,
	ComponentsInterharmonicGroups,
	Groups,
	Subgroups,
	SubgroupsInterharmonicSubgroups
}
