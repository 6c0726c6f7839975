namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Stored as a ushort table id on the wire, so values must never be renumbered. Id 103 is not
/// assigned, so a reader seeing 103 hits no member. Several members replace older ones but keep
/// their own ids, such as 74 against 104 and 75 against 105, and a reader has to handle both ids to
/// read both old and new files. Versioned names such as V1 to V5 are separate tables with separate
/// layouts, not aliases of one another.
/// </summary>
public enum OhcoTableId : ushort
{
    /// <summary>
    /// DWORD-Aligned.
    /// </summary>
    Waveform                    = 1,
    /// <summary>
    /// Just One timestamp.
    /// DWORD-Aligned.
    /// </summary>
    Harmonics                   = 2,
    /// <summary>
    /// Id 3 shares its name with message type 5, but table ids and message types are separate
    /// numberings.
    /// </summary>
    PowerSettings               = 3,
    /// <summary>
    /// DWORD-Aligned.
    /// </summary>
    DataTypes                   = 4,
    DirectoryFile               = 5,
    /// <summary>
    /// DWORD-Aligned.
    /// </summary>
    RawImpulse                  = 6,
    AsciiString                 = 7,
    /// <summary>
    /// Each byte saved as a short.
    /// </summary>
    Bytes                       = 8,
    /// <summary>
    /// One prepended timestamp.
    /// </summary>
    Error                       = 9,
    Meters                      = 10,
    RmsSummary                  = 11,
    SnapshotBegin               = 12,
    /// <summary>
    /// Ids 13, 15 and 17 are aligned with tabs, so their spacing differs from their neighbours.
    /// </summary>
    FileName                 	= 13,
    SnapshotEnd                 = 14,
    Trend                 		= 15,
    UnitName                    = 16,
    /// <summary>
    /// Transfer was stopped either by client or server.
    /// </summary>
    Cancel               		= 17,
    Interharmonics              = 18,
    CalVoltage                  = 19,
    CalCurrent                  = 20,
    CalImpulse                  = 21,
    CalRogowski                 = 22,
	RmsDisturbance              = 23,
    WaveDisturbance             = 24,
    ImpulseDisturbance          = 25,
    AnnRecordOn                 = 26,
    AnnRecordOff                = 27,
    AnnUpsOn                    = 28,
    AnnUpsOff                   = 29,
    AnnPowerSetting             = 30,
    AnnStart                    = 31,
    AnnStop                     = 32,
    AnnText                     = 33,
    AnnFile                     = 34,
    AnnProbeChange              = 35,
    AnnTimeChange               = 36,
    VerCpu                      = 37,
    VerDsp                      = 38,
    VerFpga                     = 39,
    VerBt                       = 40,
    VerSmon                     = 41,
    VerOhco                     = 42,
    VerSramCpu                  = 43,
    VerSramDsp                  = 44,
    VerSerialNo					= 45,
    ZrmsDisturbance             = 46,
    DownloadInfo                = 47,
    VerSdcore                   = 48,
    Fin                         = 49,
    InstallBin                  = 50,
    RawRms                      = 51,
    VerParamrom                 = 52,
    CalRtVolt                   = 53,
    CalRtCurr                   = 54,
    CalRtRog                    = 55,
    RunningCal                  = 56,       //  Reply na request for running/background calibration
    VerBootrom                  = 57,
    VerBsp                      = 58,
    FlickerInst                 = 59,
    ZrmsDistVer2                = 60,
    DemandPower                 = 61,
    AnnMeasDesc                 = 62,
    EnergySettings              = 63,
    TrendEnergy                 = 64,
    DemandEnergy                = 65,
    MetersEnergy                = 66,
    CampaignInfo                = 67,
    /// <summary>
    /// Binary blob image (normally .png).
    /// </summary>
    Screenshot                  = 68,
    /// <summary>
    /// All PQ500 465 parameter session trends.
    /// </summary>
    SessionPqEnergy             = 69,
    /// <summary>
    /// The same as trend energy table (Id = 64), but with additional PQ500 465 parameter columns.
    /// </summary>
    TrendEnergyPqV1             = 70,
    /// <summary>
    /// Summary includes PQ500 parameters (avg, min/max, 95%/99% percentiles).
    /// </summary>
    DemandEnergyPq              = 71,
    PowerQualityLimitsV1        = 72,
    EventRecordPqV1             = 73,
    /// <summary>
    /// Superseded by data in Table Id = 104.
    /// </summary>
    EventRecordedHalfCyclePqV1  = 74,
    /// <summary>
    /// Superseded by data in Table Id = 105.
    /// </summary>
    EventRecordedWavePq         = 75,
    EnergySettingsPqV1          = 76,
    VerInstrumentUuid           = 77,
    LicenseInfo                 = 78,
    UserUnitName                = 79,
    SessionInterharmEnergyPq    = 80,
    Session3SecEnergyPq         = 81,
    Session3SecSignalingVoltageEnergyPq
                                = 82,
    /// <summary>
    /// Instrument 500-465 parameters chart data
    /// </summary>
    SessionPqEnergyV2           = 83,
    /// <summary>
    /// Instrument 500-465 parameters trend data, version 2
    /// </summary>
    TrendEnergyPqV2             = 84,
    /// <summary>
    /// Instrument 500-465 parameters energy settings data, version 2
    /// </summary>
    EnergySettingsPqV2          = 85,
    /// <summary>
    /// Instrument 500-465 parameters standard limits data, version 2
    /// </summary>
    PowerQualityLimitsV2        = 86,
    EventRecordedSignalingVoltagePq
                                = 87,
    SessionPqEnergyV3           = 88,
    Session10SecEnergyPq        = 89,
    SessionComplianceData       = 90,
    EventRecordPqV2             = 91,
    TemplateSettings            = 92,
    MotorMeasurement            = 93,
    MotorNemaDerating           = 94,
    MotorAdjustedVfd            = 95,
    MotorNameplate              = 96,
    MotorLimit                  = 97,
    StorageSettings             = 98,
    TrendEnergyPqV3             = 99,
    TrendEnergyPqV4             = 100,
    EnergySettingsPqV3          = 101,
    SessionPqEnergyV4           = 102,
    EventRecordedHalfCyclePqV2	= 104,
    EventRecordedWavePqV2       = 105,
    SessionInterharmEnergyPqV2  = 106,
    Session3SecEnergyPqV2       = 107,
    EventRecordedSignallingPqV2 = 108,
    SessionSupraharmPq          = 109,
    Session3SecInterharmEnergyPq = 110,
    EventRecordPqV3             = 111,
    EventRecordedTransientPq    = 112,
    PowerQualityLimitsV3        = 113,
    SessionPq100EnergyV1        = 114,
    SessionInterharmEnergyPq100V1 = 115,
    Session3SecEnergyPq100V1    = 116,
    Session3SecInterharmEnergyPq100V1
                                = 117,
    SelectiveDownloadInfo       = 118,
    TrendEnergyPqV5             = 119,
    EnergyLossConfig            = 120,
    Credentials                 = 121,
    FastTrendEnergyPqV1         = 122,
}
