using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Lists the licences installed on the instrument; DataContext is ViewModelInstalledLicenses.
    /// </summary>
    public partial class ShowInstalledLicenses : Window
    {
        public ShowInstalledLicenses()
        {
            InitializeComponent();
        }
    }
}
