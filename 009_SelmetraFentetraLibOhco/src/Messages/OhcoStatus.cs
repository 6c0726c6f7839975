namespace Selmetra.Fentetra.Lib.Ohco.Messages;

/// <summary>
/// Status an instrument returns with a message; only Ok means success.
/// </summary>
public enum OhcoStatus : ushort
{
	Ok = 0,
	PasswordInvalid,
	DateTimeChange,
	DowngradeInvalid,
	SelfTest,
	Malloc,
	I2C,
	Error,
	FileError,
	Checksum,
	FileFormat,
	FileExist,
	NotImplemented,
	ImpulseTimeout,
	NotOperate,
	NotIdle,
	DspTimeout,
	Prom,
	DiskError,
	NoSpace,
	WriteProtect,
	SdCardUnformatted,
	NoSdCard,
	LostSync,
	InvalidMessage,
	NotLocked,
	NoPeriodicUpdate,
	DuplicateSession,
	InvalidParam,
	NoSession,
	InUse,
	Canceled,
	NoData,
	InternalNotImplemented
}
