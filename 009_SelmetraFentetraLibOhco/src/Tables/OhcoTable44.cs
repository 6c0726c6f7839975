/*
 * Declares only the VerSramDsp id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable44 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerSramDsp;
}
