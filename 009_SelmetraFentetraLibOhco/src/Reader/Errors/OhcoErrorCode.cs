/*
 * Table read error codes numbered from one; the default zero matches no member.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Reader.Errors;

public enum OhcoErrorCode
{
	UnknownTableId = 1,
	CorruptedTablePayload = 2,
	CorruptedTableHeader = 3
}
