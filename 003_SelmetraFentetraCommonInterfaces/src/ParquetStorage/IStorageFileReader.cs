using System;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.CommonInterfaces.ParquetStorage;

/// <summary>
/// A row for put result (downloaded) in the storage folder (pathPrefix)
/// and consist of one ore more column values related to some tables.
/// </summary>
public interface IStorageFileReader: IAsyncDisposable
{
    /// <summary>
    /// Total rows in the file across all row groups.
    /// </summary>
    Task<Int64> GetRowCount();

    Task<Int32> GroupCount();

    /// <summary>
    /// Reads one row group as one array per requested column; groups are numbered from 0 up to
    /// GroupCount.
    /// </summary>
    Task<Array[]> ReadGroup(Int32 group);

    ///
    /// All colum names in all fields
    ///
    Task<string[]> GetAllFieldNamesInFile();
}
