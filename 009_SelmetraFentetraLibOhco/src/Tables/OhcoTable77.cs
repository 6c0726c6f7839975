/*
 * Instrument uuid version: a UInt32 version, then the payload's remaining bytes, raw.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable77 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerInstrumentUuid;
}
