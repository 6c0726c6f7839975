using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>
/// One licensed feature, 4 bytes: Kind is the group (low 16 bits of a Feature value) and Feature
/// the index within it (high 16 bits).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FeatureItem
{
	public ushort	Kind;
	public ushort	Feature;

	public static FeatureItem Compose(ushort kind, ushort feature) => new() { Kind = kind, Feature = feature };
}
