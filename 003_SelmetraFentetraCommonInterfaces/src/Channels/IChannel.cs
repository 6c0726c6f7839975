/*
 * Models a measurement channel: its category, name, value Type, Unit, phases, the tables it comes
 * from and its related and timestamp channels, plus flags that tell timestamp, voltage, current
 * and energy channels apart. ValuesFrom turns a collection of IChannelData into one Array for this
 * channel.
 */
using System;
using System.Collections.Generic;
using Selmetra.Fentetra.CommonInterfaces.DataAccess;
using Selmetra.Fentetra.Lib.Units;

namespace Selmetra.Fentetra.CommonInterfaces.Channels;

public enum ChannelCategory
{
    Demand,
    Trend,
    Session3SecSignalingVoltage,
    SessionInterharm,
    Session3SecInterharm,
    Session3Sec,
    Session10Sec,
    EventRecordedWave,
    EventRecordedSignaling,
    Session,
    EventRecordedHalfCycle,
    EventRecord
}

public enum MinMaxAvgTotal
{
    Min,
    Max,
    Avg,
    Total
}

public enum Phase
{
    A,
    B,
    C,
    N
}

public interface IChannel
{
    ChannelCategory Category { get; }
    IReadOnlyCollection<int> Tables { get; }
    string Name { get; }
    Type Type { get; }
    bool IsVirtual { get; }
    IReadOnlyCollection<IChannel> RelatedChannels { get; }
    IReadOnlyCollection<IChannel> AllChannelsInTree();
    IChannel RelatedTimestampChannel { get; }
    bool Equals(IChannel channel);

    IReadOnlyList<Phase> Phases { get; }

    string UniqueId { get; }

    /// <summary>
    /// Tells whether the channel is of the given Min, Max, Avg or Total kind.
    /// </summary>
    bool Is(MinMaxAvgTotal m);

    bool IsTimestamp { get; }
    bool IsVoltage { get; }
    bool IsCurrent { get; }
    bool IsEnergy { get; }

    Unit Unit { get; }

    Array ValuesFrom(IReadOnlyCollection<IChannelData> data);
}
