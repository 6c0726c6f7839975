using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.Tabs
{
    /// <summary>
    /// Topology tab: study type, topology and phase colour code with the wiring pictures; bound to
    /// ViewModelTabTopology.
    /// </summary>
    public partial class TabTopology : UserControl
    {
        public TabTopology()
        {
            InitializeComponent();
        }
    }
}
