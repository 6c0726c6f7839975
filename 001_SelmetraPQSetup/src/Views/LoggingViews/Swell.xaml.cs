using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for Swell.xaml
    /// </summary>
    public partial class Swell : UserControl
    {
        public Swell()
        {
            InitializeComponent();
        }
    }
}
