using System;
using Microsoft.Win32;
using Serilog;

namespace Selmetra.Fentetra.PqTranslator;

class DotNetVersion
{
    private readonly ILogger log = Log.ForContext<DotNetVersion>();

    /// <summary>
    /// Returns the runtime version followed by " /". On Windows it appends the .NET Framework 4
    /// "Release" registry value from the 32-bit view, or "-1" when the key is absent.
    /// </summary>
    public string GetString()
    {
        string s = Environment.Version + " /" ;
        try
        {
            if (!OperatingSystem.IsWindows())
            {
                // Sends non-Windows systems into the catch, which logs the error and returns only
                // the runtime part.
                throw new NotImplementedException();
            }
            using RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\");
            if (key != null)
            {
                s += key.GetValue("Release");
            }
            else
            {
                s += "-1";
            }
        }
        catch (Exception ex)
        {
            log.Error(ex, "Failed to get .net version from registry");
        }

        return s;
    }
}
