/*
 * Declares only the VerDsp id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable38 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerDsp;
}
