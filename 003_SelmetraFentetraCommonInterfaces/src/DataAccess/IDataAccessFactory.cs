/*
 * Builds an IDataAccess on top of a given IStorageReader.
 */
using Selmetra.Fentetra.CommonInterfaces.ParquetStorage;

namespace Selmetra.Fentetra.CommonInterfaces.DataAccess;

public interface IDataAccessFactory
{
    IDataAccess Create(IStorageReader storage);
}
