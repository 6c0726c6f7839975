/*
 * Decides whether a given row of an IData block passes.
 */
using Selmetra.Fentetra.CommonInterfaces.DataAccess;

namespace Selmetra.Fentetra.CommonInterfaces.Export;

public interface IDataRowFilter
{
    bool Pass(IData data, int row);
}
