using System;
using System.Collections.Generic;
using System.IO;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

/// <summary>
/// Hands out temp file paths by name and deletes them on Cleanup. Without a folder, the files go to
/// a folder of their own under the system temp path, which Cleanup removes as well.
/// </summary>
public class TempFileProvider
{
    private readonly ILogger log = Log.ForContext<TempFileProvider>();
    private readonly string folder;
    private readonly bool ownFolder;
    private readonly List<string> files = new();
    private readonly object sync = new();

    public TempFileProvider(string folder)
    {
        ownFolder = string.IsNullOrWhiteSpace(folder);
        this.folder = ownFolder
            ? Path.Combine(Path.GetTempPath(), $"PqTranslatorTool-{Environment.ProcessId}-{Guid.NewGuid():N}")
            : folder;
    }

    public string GetFilePath(string name)
    {
        Directory.CreateDirectory(folder);
        var path = Path.Combine(folder, name);
        lock (sync)
        {
            if (!files.Contains(path))
            {
                files.Add(path);
            }
        }
        log.Debug($"temp file {path}");
        return path;
    }

    public void Cleanup()
    {
        lock (sync)
        {
            foreach (var path in files)
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            files.Clear();
            if (ownFolder && Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
