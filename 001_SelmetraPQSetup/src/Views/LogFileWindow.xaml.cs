using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Read-only view of PQSetup's log file; the caller fills TextBox and Path before ShowDialog.
    /// </summary>
    public partial class LogFileWindow : Window
    {
        public LogFileWindow()
        {
            InitializeComponent();
        }
    }
}
