using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Licence installation dialog; DataContext is ViewModelLicensesInstall.
    /// </summary>
    public partial class LicensesInstall : Window
    {
        public LicensesInstall()
        {
            InitializeComponent();
        }
    }
}
