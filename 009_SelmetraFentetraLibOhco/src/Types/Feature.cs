/*
 * Instrument feature codes packed in 32 bits: the low 16 bits give the group, and the high 16 bits
 * number the feature within it.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;

/// <summary>Features of the recording instrument.</summary>
public enum Feature : uint
{
	PqStandardEn50160			= 0X10001,
	PqStandardIeee519			= 0X20001,
	PqStandardGostReporting		= 0X30001,

	/// <summary>
	/// Group 2 covers session features; 0X30002 is the third one.
	/// </summary>
	SessionDipSwellInterruptionInrushEvents = 0X10002,
	SessionRvcEvents							= 0X20002,
	SessionMsvEvents							= 0X30002,
	SessionWaveformDeviationEvents				= 0X40002,
	SessionEventRecordings						= 0X50002,

	SystemWifiClient					= 0X10003,
	SystemVncServer						= 0X20003,
	SystemModbus						= 0X30003,
	SystemRemoteMonitoring				= 0X40003,

	SelmetraConnectUpload					= 0X10004,

	Upgrade17421746						= 0x10005,
	Upgrade17421748						= 0x20005,
	Upgrade17461748						= 0x30005,
}
