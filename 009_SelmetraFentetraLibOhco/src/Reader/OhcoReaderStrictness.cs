/*
 * Chooses how a reader reacts to bad input: throw on any error, or skip and resynchronise.
 */
using System.ComponentModel;

namespace Selmetra.Fentetra.Lib.Ohco.Reader;

public enum OhcoReaderStrictness
{
	[Description("Strict mode: throw exceptions on any read error, including checksum failures and unexpected end of data.")]
	Strict			= 0,
	[Description("Fault-tolerant mode: attempt to recover from read errors, such as by skipping bad data and resynchronizing on the next valid packet.")]
	FaultTolerant	= 1
}
