/*
 * A notification window whose OK and Cancel buttons both just close it.
 */
using Selmetra.PQSetup.Helpers;
using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Device Notifications
    /// </summary>
    public partial class DeviceNotifications : Window
    {
        /// <summary>
        /// Constructor of class.
        /// </summary>
        public DeviceNotifications()
        {
            InitializeComponent();
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Neither handler sets DialogResult, so a caller of ShowDialog cannot tell OK from Cancel.
        /// </summary>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
