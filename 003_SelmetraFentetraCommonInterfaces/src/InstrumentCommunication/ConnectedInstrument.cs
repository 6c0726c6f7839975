using System.Net;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Selmetra.Fentetra.CommonInterfaces.InstrumentCommunication;

/// <summary>
///     Instruments, which can be identified
/// </summary>
public class ConnectedInstrument(IPAddress address, WhoamiRsp whoami)
{
    /// <summary>
    ///     IP address to be used for connection
    ///     (might be reassigned).
    /// </summary>
    public IPAddress Address { get; set; } = address;

    /// <summary>
    ///     Identification information provided by the instrument.
    /// </summary>
    public WhoamiRsp Whoami { get; } = whoami;

    /// <summary>
    ///     Short label with some identification
    ///     information suitable to be used in logs.
    /// </summary>
    /// <returns>Short log label</returns>
    public string GetLogLabel()
    {
        // Address may be null; null or blank parts are dropped so the label never has double or
        // trailing spaces.
        var parts = new[] {
            Whoami.GetLogLabel(),
            Address?.ToString()
        };

        return string.Join(" ", parts.Where(e => !string.IsNullOrWhiteSpace(e)));
    }
}
