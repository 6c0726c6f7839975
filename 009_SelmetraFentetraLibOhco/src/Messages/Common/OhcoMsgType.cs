/*
 * Message type codes held as 16-bit unsigned values; a few names are aliases that share one code.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Messages.Common;

public enum OhcoMsgType : ushort {
    /// <summary>
    /// None is zero, which is also the value of an uninitialised field of this type.
    /// </summary>
    None                  = 0,
    Hello                 = 1,
    Lock                  = 2,
    LiveData              = 3,
    Cancel                = 4,
    /// <summary>
    /// Same code as Cancel, so the two compare equal and turning 4 back into a name gives only one
    /// of them.
    /// </summary>
    StopLiveUpdate        = 4,
    PowerSettings         = 5,
    CalMode               = 6,
    /// <summary>
    /// Shares code 6 with CalMode, so either name sends the same value.
    /// </summary>
    Calibrate             = 6,
    ParamRom              = 7,
    RawImpulse            = 8,
    Calibration           = 9,
    ZeevoConsole          = 10,
    ErrorResponse         = 11,
    SetPassword           = 12,
    DateTime              = 13,
    RecordingPeriod       = 14,
    DataSummary           = 15,
    Annotate              = 16,
    SdDirectory           = 17,
    SdDownload            = 18,
    Versions              = 19,
    Download              = 20,
    Whoami                = 21,
    EraseAll              = 22,
    UnitName              = 23,
    Ipv4NetConfig         = 24,
    Shutdown              = 25,
    Idle              = 26,
    Operate           = 27,
    BurnSmon          = 28,
    BurnBluetooth     = 29,
    PeekPoke          = 30,
    FileDelete        = 31,
    SetProbeId 	      = 32,
    SmonReg           = 33,
    Snapshot 	      = 34,
    DataSize 	      = 35,
    Selftest	      = 36,
    InstallBin        = 37,
    OdinParam         = 38,
    RawRms            = 39,
    RunningCal        = 40,
	HelloReply        = 41,
	BurnBootrom       = 42,
    CampaignDirectory = 43,
    SelectiveDownloadQuery = 44,
    SelectiveDownload = 45,
    Encrypt                = 46,
    /// <summary>
    /// Codes jump from 46 to 100 here and to 1000 for Invalid; values in the gaps are not defined
    /// members.
    /// </summary>
    Unlock                = 100,
    Invalid               = 1000
};
