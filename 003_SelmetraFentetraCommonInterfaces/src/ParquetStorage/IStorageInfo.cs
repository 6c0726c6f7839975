using System.Collections.Generic;

namespace Selmetra.Fentetra.CommonInterfaces.ParquetStorage;

/// <summary>
/// Describes a storage folder and the table numbers it contains.
/// </summary>
public interface IStorageInfo
{
    string DataFolder { get; set; }

    /// <summary>
    /// Collection of all tables with all timestaps
    /// </summary>
    List<int> Tables { get; set; }

    /// <summary>
    /// Gets the list of table numbers that contain some meta data
    /// </summary>
    IEnumerable<int> GetMetaTables();

    /// <summary>
    /// Gets the tables numbers that contain some meassured data
    /// </summary>
    IEnumerable<int> GetDataTables();

    /// <summary>
    /// Report of how this storage was built.
    /// </summary>
    IBuildReport Build { get; set; }
}
