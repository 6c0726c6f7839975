using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.AuxProbes
{
    /// <summary>
    /// Interaction logic for AuxSettings.xaml (the generated part comes from the XAML; the checked-in
    /// AuxSettings.g.cs stays out of the build).
    /// </summary>
    public partial class AuxSettings : UserControl
    {
        public AuxSettings()
        {
            InitializeComponent();
        }
    }
}
