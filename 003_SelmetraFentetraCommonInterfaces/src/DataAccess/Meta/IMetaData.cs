/*
 * Groups the metadata of a data set into three read-only interfaces. The first covers instrument
 * identity and hardware (names, firmware version strings, probes 1 to 4, input ranges). The second
 * covers measurement setup and results (scale factors, periods, nominal values, times and
 * durations, event limits, recorded counts). The third covers assorted settings (template,
 * identifiers, network, CT values, energy cost). IMetaData exposes one of each and is what
 * IDataAccess.GetMetaData and IStorageReader.GetMetaData return.
 */
using System;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.CommonInterfaces.DataAccess.Meta;

public interface IMetaData
{
    IInstrumentSettings Instrument { get; }
    IMeasurementSettings Measurement { get; }
    IVariousSettings Var { get; }
}

public interface IInstrumentSettings
{
    string UnitName { get; }
    string VerCpu { get; }
    string VerDsp { get; }
    string VerFpga { get; }
    string VerBt { get; }
    string VerSmon { get; }
    string VerOhco { get; }
    string VerSramCpu { get; }
    string VerSramDsp { get; }
    string VerSerialNo { get; }
    string CampaignName { get; }
    string Description { get; }

    Feature[] Features { get; }
    PowerType? PowerType { get; }
    string TimeZone { get; }

    string UserUnitName { get; }
    string Probe4Model { get; }
    string Probe3Model { get; }
    string Probe2Model { get; }
    string Probe1Model { get; }

    /// <summary>
    /// Probe data comes as four numbered sets of range, type, status and serial, and every one of
    /// these members is nullable.
    /// </summary>
    float? Probe1Range { get; }
    float? Probe2Range { get; }
    float? Probe3Range { get; }
    float? Probe4Range { get; }

    ushort? Probe1Type { get; }
    ushort? Probe2Type { get; }
    ushort? Probe3Type { get; }
    ushort? Probe4Type { get; }

    ushort? Probe1Status { get; }
    ushort? Probe2Status { get; }
    ushort? Probe3Status { get; }
    ushort? Probe4Status { get; }

    uint? Probe1Serial { get; }
    uint? Probe2Serial { get; }
    uint? Probe3Serial { get; }
    uint? Probe4Serial { get; }

    /// <summary>
    /// Specifies the voltage AC input range.
    /// </summary>
    ushort VoltInputA { get; }
    /// <summary>
    /// Unlike the probe values, these input ranges are not nullable.
    /// </summary>
    ushort VoltInputB { get; }
    ushort VoltInputC { get; }

    /// <summary>
    /// Specifies the current AC input range.
    /// </summary>
    ushort AmpsInputA { get; }
    /// <summary>
    /// Current inputs include N, while the voltage inputs above stop at C.
    /// </summary>
    ushort AmpsInputB { get; }
    ushort AmpsInputC { get; }
    ushort AmpsInputN { get; }

}

public interface IMeasurementSettings
{
    /// <summary>
    /// Current scale factors are nullable and cover A, B, C and N, whereas the voltage scale
    /// factors further down cover only A to C.
    /// </summary>
    float? AmpsScaleA { get; }
    float? AmpsScaleB { get; }
    float? AmpsScaleC { get; }
    float? AmpsScaleN { get; }

    CampaignState? CampaignState { get; }
    ushort? LivePeriod { get; }
    uint? TrendPeriod { get; }
    uint? DemandPeriod { get; }
    uint? PqPeriod { get; }
    uint? PqStudyPeriod { get; }
    long? PqFreq10s { get; }
    float? FlickerLampModelVoltage { get; }
    DateTime MeasurementStartTime { get; }
    StorageMode? StorageMode { get; }
    float? NomVoltage { get; }
    float? NomFreq { get; }
    float? SigFreqHz1 { get; }
    float? SigFreqHz2 { get; }
    DateTime StartTime { get; }
    /// <summary>
    /// Actual and planned values come in pairs: Duration with DurationPlanned, and EndTime with
    /// EndTimePlanned.
    /// </summary>
    TimeSpan Duration { get; }
    TimeSpan DurationPlanned { get; }
    DateTime EndTime { get; }
    DateTime EndTimePlanned { get; }
    uint? RecordingPeriodInDays { get; }

    StudyType? StudyType { get; }

    /// <summary>
    /// Specifies the voltage scale factors.
    /// </summary>
    float? VoltScaleA { get; }
    float? VoltScaleB { get; }
    float? VoltScaleC { get; }

    HarmonicGroupingMode? HarmonicGroupingMode { get; }
    TimeSync? TimeSync { get; }
    float? DipLimitPerc { get; }
    float? SwellLimitPerc { get; }
    float? InterruptionLimitPerc { get; }
    float? EventHysteresisPerc { get; }
    float? InrushAmpsLimit { get; }
    float? RapidVoltChgLimPerc { get; }
    float? RapidVoltChgHystPerc { get; }
    float? WaveshapeDevLim { get; }
    float? SignalVoltLimPerc { get; }
    float? SignalRecordingLen { get; }
    float? SignalPretriggerLen { get; }

    RecordingFlags? RecordingFlags { get; }

    /// <summary>
    /// These four counts are plain ints, not nullable like the settings above them.
    /// </summary>
    int EventCount { get; }
    int RecordedWaveCount { get; }
    int RecordedHalfCycleCount { get; }
    int RecordedSignalVoltageCount { get; }
}

/// <summary>
/// Every member here is non-nullable; RecordingFlags, which is nullable in IMeasurementSettings, is
/// a plain value here.
/// </summary>
public interface IVariousSettings
{
    string TemplateStandard { get; }
    string TemplateName { get; }
    string TemplateId { get; }
    string InstrumentUuid { get; }
    string SessionUuid { get; }
    string CurrencySymbol { get; }
    string Aux2Unit { get; }
    string Aux1Unit { get; }
    uint SnapshotPeriodInMinutes { get; }
    ushort StaticFlag { get; }
    ushort DhcpFlag { get; }
    /// <summary>
    /// Address, netmask and gateway are held as raw uint values, not as IPAddress objects.
    /// </summary>
    uint IpAddress { get; }
    uint IpNetmask { get; }
    uint IpGateway { get; }
    /// <summary>
    /// CT type, range and polarity each come as four members lettered A to D.
    /// </summary>
    ushort CtInfoTypeA { get; }
    ushort CtInfoTypeB { get; }
    ushort CtInfoTypeC { get; }
    ushort CtInfoTypeD { get; }
    ushort CtInfoRangeA { get; }
    ushort CtInfoRangeB { get; }
    ushort CtInfoRangeC { get; }
    ushort CtInfoRangeD { get; }
    ushort CtPolarityA { get; }
    ushort CtPolarityB { get; }
    ushort CtPolarityC { get; }
    ushort CtPolarityD { get; }
    ushort SyncToDemand { get; }
    float EnergyCost { get; }
    RecordingFlags RecordingFlags { get; }
}
