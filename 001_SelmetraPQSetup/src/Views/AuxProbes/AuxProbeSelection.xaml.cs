using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.AuxProbes
{
    /// <summary>
    /// Interaction logic for AuxProbeSelection.xaml (the generated part comes from the XAML; the checked-in
    /// AuxProbeSelection.g.cs stays out of the build).
    /// </summary>
    public partial class AuxProbeSelection : UserControl
    {
        public AuxProbeSelection()
        {
            InitializeComponent();
        }
    }
}
