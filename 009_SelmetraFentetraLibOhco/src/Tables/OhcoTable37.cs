/*
 * Declares only the VerCpu id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable37 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerCpu;
}
