using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.Tabs
{
    /// <summary>
    /// Aux probes tab: probe selection, channel settings and live values; bound to
    /// ViewModelTabAuxProbes.
    /// </summary>
    public partial class TabAuxProbes : UserControl
    {
        public TabAuxProbes()
        {
            InitializeComponent();
        }
    }
}
