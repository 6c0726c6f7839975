/*
 * Two 16-bit K-factor modes, Usa zero and Eu one.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;
public enum RhapsodyKFactorMode : ushort
{
	Usa,
	Eu
}
