using System.Collections.Generic;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.CommonInterfaces.InstrumentCommunication;

/// <summary>
/// Result of a download or download-info request; on failure Success is false and ErrorMsg and
/// ErrorCode describe why.
/// </summary>
public class DownloadResponse
{
    /// <summary>
    /// Holds human readable error message.
    /// Value is null when operation is successful.
    /// </summary>
    public string ErrorMsg { get; set; }

    /// <summary>
    /// Holds error code.
    /// Value is 0 when operation is successful.
    /// </summary>
    public int ErrorCode { get; set; }

    /// <summary>
    /// True if the instrument was successfully downloaded. False otherwise.
    /// </summary>
    public bool Success { get; set; }

    /// <summary>
    /// Starts as an empty list rather than null, so callers can enumerate it even after a failed
    /// request.
    /// </summary>
    public List<OhcoTable67> StoredSessionInfoList { get; set; } = new();
}
