/*
 * Declares only the VerOhco id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable42 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerOhco;
}
