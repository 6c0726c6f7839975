using System.Collections.Generic;
using Selmetra.Fentetra.CommonInterfaces.Channels;

namespace Selmetra.Fentetra.CommonInterfaces.DataAccess;

/// <summary>
/// Single package of data, aka block.
/// </summary>
public interface IData
{
    /// <summary>
    /// Number of rows in the block; each channel's data has one value per row.
    /// </summary>
    int Length { get; }
    IReadOnlyList<IChannelData> ChannelData { get; }
    /// <summary>
    /// Returns null instead of throwing when the block lacks the channel.
    /// </summary>
    IChannelData GetChannelDataOrDefault(IChannel channel);
    /// <summary>
    /// Opaque position state that ReadNext uses to continue after this block.
    /// </summary>
    byte[] State { get; set; }
    void Add(IChannelData data);
}
