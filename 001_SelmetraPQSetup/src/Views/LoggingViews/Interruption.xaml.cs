using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for Interruption.xaml
    /// </summary>
    public partial class Interruption : UserControl
    {
        public Interruption()
        {
            InitializeComponent();
        }
    }
}
