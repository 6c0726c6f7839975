/*
 * Declares only the VerSramCpu id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable43 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerSramCpu;
}
