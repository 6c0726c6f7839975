/*
 * Handles start-up from the command line: the app either prints the log file path mask to the
 * calling console and exits, or starts logging and reads the options -v, -noMainWindow, -ip, -hn
 * and -lang. Any unknown argument, or an option whose value is missing, shows an error and shuts
 * down. The language and host found are handed to AppGlobalSettings. With -noMainWindow the device
 * at the given host is queried synchronously and its Configuration window opens directly;
 * otherwise the main window is shown. Each path ends in Shutdown once its window closes.
 */
using System;
using System.Linq;
using System.Windows;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.ViewModels;
using Selmetra.PQSetup.Views;

namespace Selmetra.PQSetup
{
    /// <summary>
    /// App  Represents the application.
    /// </summary>
    public partial class App : Application
    {

        #region P/Invoke
        /// <summary>
        /// AttachConsole(-1) attaches to the console of the parent process, so output reaches the
        /// shell that started the app.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern bool AttachConsole(int processId);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool FreeConsole();
        #endregion

        /// <summary>
        /// Application startup event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            bool noMainWindow = false;
            string hostName = null;
            string lang = null;

            string[] s = Environment.GetCommandLineArgs();

            // Any() scans every argument, so this option wins wherever it stands and all other
            // arguments are ignored; it runs before settings are initialized with true.
            if (s.Any(c => c == "--log-path-mask"))
            {
                AppGlobalSettings.InitializeGlobalSettings(false);
                AttachConsole(-1);
                Console.Write(Messages.GetLogFilePathMask());
                FreeConsole();

                Shutdown();
                return;
            }
            AppGlobalSettings.InitializeGlobalSettings(true);

            Messages.Log(ENUM_Log.info, $"{DateTime.Now:o}\tApp.xaml.cs\tStartApp\t0\tApplication\tOnStartup\tINF\t" +
                $"\tCmd line args:\t{string.Join(' ', s)}");

            for (int i = 1; i < s.Length; i++)
            {
                switch (s[i])
                {
                    case "-v":
                        // Prints the version and quits at once, so any arguments after -v are
                        // never checked.
                        writeToConsole(AppGlobalSettings.PqsetupVersion);
                        Shutdown();
                        return;
                    case "-noMainWindow":
                        noMainWindow = true;
                        continue;
                    case "-ip":
                        // A value must follow and must not start with '-', so "-ip -lang de" is
                        // rejected as a missing parameter rather than taking "-lang" as the
                        // address.
                        if ((i + 1 < s.Length) && !(s[i + 1].StartsWith('-')))
                        {
                            // -ip and -hn both set hostName, so when both are given the later one
                            // on the command line is used.
                            hostName = s[++i].Trim();
                            // A null result from Validate.IpAddress means the address is accepted;
                            // any other result shows ERR_WrongIP. An accepted "fe80::1" becomes
                            // "[fe80::1]" below.
                            if (Validate.IpAddress(hostName) == null)
                            {
                                // An IPv6 address goes into the URL in brackets, as for
                                // discovered instruments.
                                if (!hostName.StartsWith('[') && System.Net.IPAddress.TryParse(hostName, out System.Net.IPAddress address) &&
                                    address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                                    hostName = "[" + hostName + "]";
                                continue;
                            }
                            else
                            {
                                Messages.Show("ERR_WrongIP", "WCAP_ParseMainWndParams", "OnStartup");
                                Shutdown();
                                return;
                            }
                        }
                        Messages.Show("ERR_MissingParamOrMixedParam", "WCAP_ParseMainWndParams", "OnStartup");
                        Messages.CloseLog();
                        Shutdown();
                        return;
                    case "-hn":
                        if ((i + 1 < s.Length) && !(s[i + 1].StartsWith('-')))
                        {
                            hostName = s[++i].Trim();
                            continue;
                        }
                        Messages.Show("ERR_MissingParamOrMixedParam", "WCAP_ParseMainWndParams", "OnStartup");
                        Messages.CloseLog();
                        Shutdown();
                        return;
                    case "-lang":
                        if ((i + 1 < s.Length) && !(s[i + 1].StartsWith('-')))
                        {
                            lang = s[++i].Trim();
                            continue;
                        }
                        Messages.Show("ERR_MissingParamOrMixedParam", "WCAP_ParseMainWndParams", "OnStartup");
                        Messages.CloseLog();
                        Shutdown();
                        return;
                    // Reached by any unknown option and by a stray value that no option consumed.
                    default:
                        Messages.Show("ERR_MissingParamOrMixedParam", "WCAP_ParseMainWndParams", "OnStartup");
                        Messages.CloseLog();
                        Shutdown();
                        return;
                }
            }
            // lang and hostName stay null when their options were not given.
            AppGlobalSettings.SetLangAndHost(lang, hostName);

            // Without the main window there is no way to pick an instrument, so a host must come
            // from -ip or -hn.
            if (noMainWindow && string.IsNullOrEmpty(hostName))
            {
                Messages.Show("ERR_WrongHostNameNameResolutionProblem", "WCAP_ParseMainWndParams", "OnStartup");
                Messages.CloseLog();
                Shutdown();
                return;
            }
            if (noMainWindow)
            {
                var vConfiguration = new Configuration();

                var vDeviceInfo = new DeviceInfo
                {
                    HostName = hostName,
                };

                // The device info is filled in through ref; a false result ends the app without
                // opening any window.
                if (!AppGlobalSettings.GetDeviceInfoSync(ref vDeviceInfo))
                {
                    Messages.CloseLog();
                    Shutdown();
                    return;
                }

                var vViewModelConfiguration = new ViewModelConfiguration(vDeviceInfo);
                // With an invalid password the Configuration window is not shown and the app
                // closes.
                if (vDeviceInfo.IsPasswdValid)
                {
                    vConfiguration.DataContext = vViewModelConfiguration;
                    vConfiguration.ShowInTaskbar = true;
                    vConfiguration.ResizeMode = ResizeMode.CanResize;
                    // ShowDialog blocks until the window closes, so the log is closed and the app
                    // shut down only afterwards.
                    _ = vConfiguration.ShowDialog();
                }
                Messages.CloseLog();
                Shutdown();
            }
            else
            {
                MainWindow wndMain = new MainWindow();
                _ = wndMain.ShowDialog();
                Messages.CloseLog();
                Shutdown();
            }
        }

        private static void writeToConsole(string message)
        {
            AttachConsole(-1);
            Console.WriteLine(message);
            // Sends an Enter keystroke to the active window after the line is written, before the
            // console is detached.
            System.Windows.Forms.SendKeys.SendWait("{ENTER}");
            FreeConsole();
        }

    }

}
