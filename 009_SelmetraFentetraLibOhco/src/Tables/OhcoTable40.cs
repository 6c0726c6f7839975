/*
 * Declares only the VerBt id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable40 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerBt;
}
