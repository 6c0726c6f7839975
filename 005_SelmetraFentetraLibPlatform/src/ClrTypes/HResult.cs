/*
 * Numeric HRESULT codes. The uint backing lets codes with the high bit set be written directly,
 * and comparing with Exception.HResult needs an int cast.
 */
namespace Selmetra.Fentetra.Lib.Platform.ClrTypes;

public enum HResult : uint {
    Ok        = 0x00000000u,
    ErrorDiskFull = 0x80070070u
}
