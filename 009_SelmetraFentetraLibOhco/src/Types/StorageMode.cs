/*
 * 16-bit storage modes returned by IStorageSettingsTable; zero is NotSpecified.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;

public enum StorageMode : ushort
{
	NotSpecified,
	NoData,
	MetadataOnly,
	Linear,
	Circular
}
