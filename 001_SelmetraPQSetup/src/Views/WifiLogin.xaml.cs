using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Joins the instrument's Wi-Fi client to a network; DataContext is ViewModelWifiLogin, which
    /// closes it through DialogResult.
    /// </summary>
    public partial class WifiLogin : Window
    {
        public WifiLogin()
        {
            InitializeComponent();
        }
    }
}
