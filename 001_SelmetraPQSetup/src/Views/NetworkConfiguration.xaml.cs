using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Network setup of the instrument (Ethernet, Wi-Fi client, hotspot password); DataContext is
    /// ViewModelNetworkSetup.
    /// </summary>
    public partial class NetworkConfiguration : Window
    {
        public NetworkConfiguration()
        {
            InitializeComponent();
        }
    }
}
