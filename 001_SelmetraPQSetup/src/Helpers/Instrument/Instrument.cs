using System;
using System.Linq;
using System.Windows;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.ViewModels;
using Selmetra.PQSetup.Views;

namespace Selmetra.PQSetup.Helpers.Instrument
{
    /// <summary>
    /// First-time setup of a new instrument, asked for by the pending setup stages of GET /device.
    /// </summary>
    internal class Instrument
    {
        /// <summary>
        /// Stage asking for the first user name and password (POST /setup/credentials).
        /// </summary>
        private const string StageCredentials = "credentials";

        /// <summary>
        /// Stage asking for the Wi-Fi hotspot passphrase (POST /setup/wifi/ap-hotspot/passphrase).
        /// </summary>
        private const string StagePassphrase = "passphrase";

        /// <summary>
        /// Runs the credentials dialog and then the hotspot passphrase dialog for each stage the
        /// device still has pending; a stage matches when its name contains "credentials" or
        /// "passphrase". Finished stages are removed from deviceInfo. Returns false when the
        /// user cancels a step or a step fails, so the caller stops.
        /// </summary>
        internal bool InitializeCredentialsWhenNotSet(ref DeviceInfo deviceInfo, ref Connection connection)
        {
            string[] stages = deviceInfo?.Pending_setup_stages;
            if (stages == null || stages.Length == 0)
                return true;

            Messages.Log(ENUM_Log.info, DateTime.Now.ToString("o") + "\tInstrument.cs\tInitializeCredentialsWhenNotSet\t0\tInstrument\tInitializeCredentialsWhenNotSet\tINF\t\tPending setup stages:\t" + string.Join(",", stages));

            string[] remaining = stages;

            if (stages.Any(s => s != null && s.Contains(StageCredentials, StringComparison.OrdinalIgnoreCase)))
            {
                var viewModel = new ViewModelInitializeCredentials(ref connection);
                if (!showDialog(new InitializeCredentials(), viewModel))
                    return false;
                remaining = remaining.Where(s => s == null || !s.Contains(StageCredentials, StringComparison.OrdinalIgnoreCase)).ToArray();
                deviceInfo.Pending_setup_stages = remaining;
            }

            if (stages.Any(s => s != null && s.Contains(StagePassphrase, StringComparison.OrdinalIgnoreCase)))
            {
                var viewModel = new ViewModelInitializeWifiPasswd(ref connection);
                if (!showDialog(new InitializeWifiPasswd(), viewModel))
                    return false;
                remaining = remaining.Where(s => s == null || !s.Contains(StagePassphrase, StringComparison.OrdinalIgnoreCase)).ToArray();
                deviceInfo.Pending_setup_stages = remaining;
            }

            return true;
        }

        /// <summary>
        /// Shows the step's window modally; true only when its view model closed it with
        /// DialogResult true (the POST succeeded).
        /// </summary>
        private static bool showDialog(Window window, object viewModel)
        {
            window.DataContext = viewModel;
            window.ShowInTaskbar = true;
            Window owner = Application.Current?.MainWindow;
            if (owner != null && owner != window && owner.IsVisible)
                window.Owner = owner;
            return window.ShowDialog() == true;
        }
    }
}
