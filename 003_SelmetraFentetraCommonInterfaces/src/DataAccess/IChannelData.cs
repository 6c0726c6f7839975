/*
 * Pairs a channel with an untyped Array of its values and their Length, plus an Add method that
 * takes a further array.
 */
using System;
using Selmetra.Fentetra.CommonInterfaces.Channels;

namespace Selmetra.Fentetra.CommonInterfaces.DataAccess;

public interface IChannelData
{
    IChannel Channel { get; }
    int Length { get; }
    Array Values { get; }
    void Add(Array array);
}
