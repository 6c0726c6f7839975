using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for WaveformDeviation.xaml
    /// </summary>
    public partial class WaveformDeviation : UserControl
    {
        public WaveformDeviation()
        {
            InitializeComponent();
        }
    }
}
