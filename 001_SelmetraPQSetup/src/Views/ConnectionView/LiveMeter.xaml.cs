using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.ConnectionView
{
    /// <summary>
    /// Interaction logic for LiveMeter.xaml
    /// </summary>
    public partial class LiveMeter : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout; this control has no logic of its own.
        /// </summary>
        public LiveMeter()
        {
            InitializeComponent();
        }
    }
}
