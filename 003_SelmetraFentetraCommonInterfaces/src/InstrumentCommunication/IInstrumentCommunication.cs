/*
 * Talks to instruments by IP address. It is initialized with the app, refreshes and lists
 * connected instruments, fetches session download info, downloads a session to a temporary file
 * while reporting received bytes, cancels, and deletes a session by handle.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.CommonInterfaces.InstrumentCommunication;

public interface IInstrumentCommunication
{
    IEnumerable<ConnectedInstrument> ConnectedInstrumentsList { get; }
    void Initialize(IBaseApp baseApp);
    void UpdateListOfConnectedInstruments();
    Task<DownloadResponse> GetDownloadInfo(IPAddress ipAddress);
    Task<DownloadResponse> GetDownloadData(IPAddress ipAddress, UInt32 sessionHandle, string downloadTemporaryFile,
        Action<ulong> setReceivedBytes);
    Task SetCancel();
    Task<bool> DeleteSession(IPAddress ipAddress, uint sessionHandle);
}
