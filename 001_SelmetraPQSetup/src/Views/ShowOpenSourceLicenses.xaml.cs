using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Shows the instrument's open-source licence text; DataContext is ViewModelShowOSLicenses.
    /// </summary>
    public partial class ShowOpenSourceLicenses : Window
    {
        public ShowOpenSourceLicenses()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The close command of the view model leaves closing to the view.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
