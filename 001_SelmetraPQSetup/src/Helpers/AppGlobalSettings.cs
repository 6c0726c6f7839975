/*
 * Holds process-wide settings and the startup steps that fill them. InitializeGlobalSettings reads
 * the assembly file version, builds the registry-backed settings object, optionally opens the log,
 * saves registry keys, logs the OS, .NET and app versions, and then takes the secure-connection
 * flag from the registry. SetLangAndHost applies the UI culture and stores the language and last
 * host. GetDeviceInfoSync queries a device, deserializes its info, records its host, fills
 * ProtocolVersions and then initializes credentials. InitializeGlobalSettings must run first,
 * because the backing field of AppRegistryEntries starts null.
 */
using Selmetra.PQSetup.Helpers.Instrument;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Models.RestApi;
using Selmetra.PQSetup.ViewModels;
using Selmetra.PQSetup.Views;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Authentication;
using System.Text.Json;

namespace Selmetra.PQSetup.Helpers
{
    internal static class AppGlobalSettings
    {
        /// <summary>
        /// Null until InitializeGlobalSettings assigns it; the AppRegistryEntries property returns
        /// it without any check.
        /// </summary>
        internal static AppRegistryEntries _appRegistryEntries;
        internal static SslProtocols AllowedSecureProtocols = SslProtocols.Tls12 | SslProtocols.Tls13;
        /// <summary>
        /// Starts true and is overwritten with the registry value at the end of
        /// InitializeGlobalSettings.
        /// </summary>
        internal static bool UseSecureConnection = true;
        internal static bool DisabledConnection = false;

        /// <summary>
        /// InitializeGlobalSettings replaces this with the file version, a space and the code
        /// revision.
        /// </summary>
        internal static string PqsetupVersion = "2.0.0.0";

        /// <summary>
        /// Null until ParseRestApiProtocolVersion runs; after that it holds at least one entry,
        /// highest version first.
        /// </summary>
        internal static List<RestApiProtocolVersion> ProtocolVersions = null;
        

        internal static void InitializeGlobalSettings(bool openLog = true)
        {
            // Initialize Pqsetup version string 
            string version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            // Only the bare file version goes into the registry object below; the revision suffix
            // is used for display and the log.
            PqsetupVersion = version + " " + CodeSourcesRevision.Revision;

            _appRegistryEntries = new AppRegistryEntries(version);
            // The log is opened before the version lines below are written to it.
            if (openLog) Messages.OpenLog();
            AppRegistryEntries.SaveRegKeys();

            // Print to log
            Messages.Log(ENUM_Log.info, DateTime.Now.ToString("o") + "\tApp.xaml.cs\tApp\t22\tAppGlobalSettings\tInitializeGlobalSettings\tINF\t\tOS version:\t" + AppRegistryEntries.GetWindowsVersion());
            Messages.Log(ENUM_Log.info, DateTime.Now.ToString("o") + "\tApp.xaml.cs\tApp\t22\tAppGlobalSettings\tInitializeGlobalSettings\tINF\t\t.Net version:\t" + AppRegistryEntries.GetDotNetVersion.ToString());
            Messages.Log(ENUM_Log.info, DateTime.Now.ToString("o") + "\tApp.xaml.cs\tApp\t22\tAppGlobalSettings\tInitializeGlobalSettings\tINF\t\tPQSetup version:\t" + PqsetupVersion);

            // Must come after _appRegistryEntries is assigned; the registry value replaces the
            // default of true.
            AppGlobalSettings.UseSecureConnection = AppRegistryEntries.UseSecureConnection;

        }

        internal static AppRegistryEntries AppRegistryEntries
        {
            get { return _appRegistryEntries; }
        }

        /// <summary>
        /// A null argument keeps the stored value; a language passed in is also saved to the
        /// registry. An empty language leaves the UI culture unchanged; an unknown culture name
        /// gives en-US and is not saved.
        /// </summary>
        internal static void SetLangAndHost(string lang = null, string host = null)
        {
            string _lang;
            // Default value when not yet existing in registry
            if (lang != null)
            {
                _lang = lang;
            }
            else
                _lang = AppRegistryEntries.Language;

            if (!string.IsNullOrEmpty(_lang))
            {
                WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.SetCurrentThreadCulture = true;
                try
                {
                    WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = new System.Globalization.CultureInfo(_lang);
                }
                catch (System.Globalization.CultureNotFoundException)
                {
                    WPFLocalizeExtension.Engine.LocalizeDictionary.Instance.Culture = new System.Globalization.CultureInfo("en-US");
                    // Clearing lang stops the unknown name from being written to the registry
                    // below.
                    lang = null;
                }
            }

            if (lang != null)
                AppRegistryEntries.Language = lang;

            if (host != null)
                AppRegistryEntries.LastIpAddress = host;
        }

        /// <summary>
        /// Shows the login window modally, bound to a ViewModelLogIn built on the caller's
        /// deviceInfo. ShowDialog blocks until the window closes. Exceptions are shown through
        /// Messages and are not passed on.
        /// </summary>
        internal static void OpenLoginDialog(ref DeviceInfo deviceInfo)
        {
            try
            {
                LogIn logInView = new LogIn();

                ViewModelLogIn logInViewModel = new ViewModelLogIn(ref deviceInfo);
                // set view model -> that updates the view
                logInView.DataContext = logInViewModel;
                // enable that the view is in the task bar
                logInView.ShowInTaskbar = true;
                logInView.ShowDialog();
                logInView.Close();
            }
            catch (System.Exception error)
            {
                Messages.Show(error, "WCAP_OpenLoginDialog");
            }
        }

        /// <summary>
        /// Sends the device command on a worker task and waits for its result. It returns true only
        /// when the command succeeds and InitializeCredentialsWhenNotSet returns true. A failed
        /// command, a deserialization error or any exception gives false.
        /// </summary>
        internal static bool GetDeviceInfoSync(ref DeviceInfo deviceInfo)
        {
            bool retVal = false;
            // The host name is saved before deviceInfo is replaced by the deserialized object, and
            // written back into it afterwards.
            string deviceHostName = deviceInfo.HostName;
            try
            {
                Connection con = new Connection(deviceHostName);
                con.WriteCertInfoToLog = true;
                var task = System.Threading.Tasks.Task<ConnectionCommandResult>.Run(() => con.SendDeviceCommand(false, "GetDeviceInfoSync"));
                task.Wait(AppRegistryEntries.ConnectionTimeOut);
                ConnectionCommandResult e = task.Result;

                // Don't log all items of cert, that is overloading the log
                con.WriteCertInfoToLog = false;

                if (e.Success)
                {
                    deviceInfo = JsonSerializer.Deserialize<DeviceInfo>(e.ReturnedContent, JsonDeserializeOptions.Options);
                    deviceInfo.HostName = deviceHostName;
                    AppRegistryEntries.LastIpAddress = deviceHostName;


                    ParseRestApiProtocolVersion(deviceInfo.Protocol_Versions);

                    Instrument.Instrument @instrument = new Instrument.Instrument();
                    retVal = @instrument.InitializeCredentialsWhenNotSet(ref deviceInfo, ref con);
                }
                else
                    Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(e.ReturnedContent, JsonDeserializeOptions.Options), "WCAP_GetDeviceInfoSync");
            }
            catch (System.Exception ex)
            {
                Messages.Show(ex, "WCAP_GetDeviceInfoSync");
            }
            return retVal;
        }

        /// <summary>
        /// Trims and parses each entry, then sorts by Major, Minor and Revision ascending and
        /// reverses the list, so index 0 holds the highest version. For example, if the parsed
        /// Major values are 1 and 2, the entry with Major 2 comes first. An empty array gives a
        /// single entry built from null. A null array throws in the foreach.
        /// </summary>
        internal static void ParseRestApiProtocolVersion(string[] protocolVersionsArray)
        {
            List<RestApiProtocolVersion> protocolVersionsList = new List<RestApiProtocolVersion>();
            foreach (string restApiVersion in protocolVersionsArray)
            {
                protocolVersionsList.Add(new RestApiProtocolVersion(restApiVersion.Trim()));
            }

            int versionCount = protocolVersionsList.Count;
            if (versionCount.Equals(0))
            {
                protocolVersionsList.Add(new RestApiProtocolVersion(null));
            }

            ProtocolVersions = protocolVersionsList.OrderBy(order => order.Major).ThenBy(order => order.Minor).ThenBy(order => order.Revision).ToList();
            ProtocolVersions.Reverse();
        }
    }
}
