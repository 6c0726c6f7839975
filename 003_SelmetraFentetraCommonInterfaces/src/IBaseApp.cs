/*
 * Application-wide services: version and commit information, connection and cancel timeouts,
 * recent values and lists keyed by RecentlyType, logging status, a program for opening text files,
 * and integer registry values. Both IGui.Run and IInstrumentCommunication.Initialize receive it.
 */
using System;
using System.Collections.Generic;

namespace Selmetra.Fentetra.CommonInterfaces;

public interface IBaseApp
{
    string ApplicationVersion { get; }
    string AssemblyFileVersion { get; }
    DateTime CommitDate { get; }
    int MaxCountOfRecentItems { get; }

    int NetworkConnectionTimeOut { get; }
    int PipeConnectionTimeOut { get; }
    int WaitOnCancelDownload { get; }

    string ReadRecentValue(RecentlyType valueType);
    void WriteRecentValue(string value, RecentlyType valueType);
    IEnumerable<string> ReadRecentList(RecentlyType recentlyType);
    void WriteRecentList(IEnumerable<string> strings, RecentlyType recentlyType);

    bool IsLoggingOK { get; }
    string LogFileName { get; }
    string ProgramToOpenTextFile { get; }

    int GetRegistryIntValue(string valueName);
    void SetRegistryValue(string valueName, int value);
}
