using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for Dip.xaml
    /// </summary>
    public partial class Dip : UserControl
    {
        public Dip()
        {
            InitializeComponent();
        }
    }
}
