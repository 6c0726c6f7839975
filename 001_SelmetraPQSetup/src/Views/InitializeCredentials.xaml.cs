using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// First-time setup of the device's user name and password; DataContext is
    /// ViewModelInitializeCredentials, which closes it with DialogResult true after the POST succeeded.
    /// </summary>
    public partial class InitializeCredentials : Window
    {
        public InitializeCredentials()
        {
            InitializeComponent();
        }
    }
}
