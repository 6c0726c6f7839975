using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.Tabs
{
    /// <summary>
    /// Logging tab: session configuration and start/stop of a recording session; bound to
    /// ViewModelTabLogging.
    /// </summary>
    public partial class TabLogging : UserControl
    {
        public TabLogging()
        {
            InitializeComponent();
        }
    }
}
