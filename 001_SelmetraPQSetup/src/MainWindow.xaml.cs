using System.Windows;
using System.Windows.Controls;

namespace Selmetra.PQSetup
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both click handlers are empty, so these buttons do nothing yet.
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void buttonSetup_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
