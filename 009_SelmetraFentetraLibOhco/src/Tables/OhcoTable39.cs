/*
 * Declares only the VerFpga id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable39 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerFpga;
}
