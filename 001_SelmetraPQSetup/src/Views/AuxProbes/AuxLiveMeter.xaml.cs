using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.AuxProbes
{
    /// <summary>
    /// Interaction logic for AuxLiveMeter.xaml (the generated part comes from the XAML; the checked-in
    /// AuxLiveMeter.g.cs stays out of the build).
    /// </summary>
    public partial class AuxLiveMeter : UserControl
    {
        public AuxLiveMeter()
        {
            InitializeComponent();
        }
    }
}
