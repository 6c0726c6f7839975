/*
 * Declares only the VerSmon id; every field comes from OhcoTableVersion.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Tables;

public class OhcoTable41 : OhcoTableVersion, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.VerSmon;
}
