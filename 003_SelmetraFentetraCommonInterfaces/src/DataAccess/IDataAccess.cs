using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Selmetra.Fentetra.CommonInterfaces.Channels;
using Selmetra.Fentetra.CommonInterfaces.DataAccess.Meta;

namespace Selmetra.Fentetra.CommonInterfaces.DataAccess;

/// <summary>
/// Read access to the measurements and settings of one stored session.
/// </summary>
public interface IDataAccess
{
    /// <summary>
    /// Meta data associated to the system under the test
    /// </summary>
    Task<IMetaData> GetMetaData();

    /// <summary>
    /// Reads number of records startubg with a specific moment (begin)
    /// </summary>
    /// <param name="channels">List of channels which will be included into the block</param>
    /// <param name="beg">Begining of the block of data (when not provided, the first record is been retrived)</param>
    /// <param name="count">Number of records firts (reads whole file when not provided)</param>
    /// <param name="applyTopologyFilter">Data returned depends on the service topology (filtering configured to be corresponded the instrument configuration)</param>
    /// <returns>At lease one block of retrived data, but it of faster when reading of whole file with multiple blocks</returns>
    Task<IData[]> Read(IChannel[] channels, DateTime? beg = null, int? count = null, bool applyTopologyFilter = true);

    /// <summary>
    /// Reads a block of data begining with a specified next (after previous) record
    /// </summary>
    /// <param name="state">Internal record to be used for positioning of the next record</param>
    /// <param name="count">Number of records firts (reads whole file when not provided)</param>
    /// <returns>At lease one block of retrived data, but it of faster when reading of whole file with multiple blocks</returns>
    Task<IData[]> ReadNext(byte[][] state, int? count = null);

    /// <summary>
    /// Allows to see (ask) if data block contains a specific channel
    /// </summary>
    /// <param name="channel">A channel approchable as a key</param>
    /// <returns>True when the block contains the channel</returns>
    bool HasChannel(IChannel channel);

    /// <summary>
    /// Returns a list of channels containig in all block, not in a single one
    /// </summary>
    /// <param name="applyTopologyFilter">Data returned depends on the service topology (filtering configured to be corresponded the instrument configuration)</param>
    Task<IReadOnlyCollection<IChannel>> GetChannels(bool applyTopologyFilter = true);
}
