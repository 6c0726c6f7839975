using System.Collections.Generic;
using System.Threading.Tasks;
using Selmetra.Fentetra.CommonInterfaces.DataAccess.Meta;

namespace Selmetra.Fentetra.CommonInterfaces.ParquetStorage;

/// <summary>
/// Storage for the downloaded data
/// </summary>
public interface IStorageReader
{
    /// <summary>
    /// Folder and table information of this storage.
    /// </summary>
    IStorageInfo Info { get; }

    /// <summary>
    /// Checks if there is a data for a table downloaded from the instument
    /// </summary>
    /// <param name="table">one of the downloaded</param>
    /// <returns>true or false result of checking</returns>
    bool HasTable(int table);

    /// <summary>
    /// Provides a reader by the table number
    /// </summary>
    /// <param name="table">for the single instrument whichwas previously </param>
    IStorageFileReader OpenColumnReader(int table, IEnumerable<string> fieldNames);

    /// <summary>
    /// ColumnNames for the all fields in the specific table
    /// </summary>
    /// <param name="table">Table id</param>
    /// <returns>list of column names</returns>
    Task<string[]> GetColumnNames(int table);

    /// <summary>
    /// Gets the Meta data for the single instrument
    /// </summary>
    /// <returns>prepared Meta data</returns>
    Task<IMetaData> GetMetaData();
}
