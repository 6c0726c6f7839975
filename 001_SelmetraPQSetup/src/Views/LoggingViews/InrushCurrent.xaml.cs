using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for InrushCurrent.xaml
    /// </summary>
    public partial class InrushCurrent : UserControl
    {
        public InrushCurrent()
        {
            InitializeComponent();
        }
    }
}
