/*
 * 16-bit study kinds returned by IEnergySettingsTable; zero is Unspecified.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;

public enum StudyType : ushort
{
	Unspecified,
	Energy,
	Load,
}
