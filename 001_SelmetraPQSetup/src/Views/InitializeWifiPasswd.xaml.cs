using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// First-time setup of the Wi-Fi hotspot passphrase; DataContext is ViewModelInitializeWifiPasswd,
    /// which closes it with DialogResult true after the POST succeeded.
    /// </summary>
    public partial class InitializeWifiPasswd : Window
    {
        public InitializeWifiPasswd()
        {
            InitializeComponent();
        }
    }
}
