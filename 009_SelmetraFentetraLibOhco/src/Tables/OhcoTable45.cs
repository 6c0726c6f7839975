/*
 * Declares only the VerSerialNo id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable45 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerSerialNo;
}
