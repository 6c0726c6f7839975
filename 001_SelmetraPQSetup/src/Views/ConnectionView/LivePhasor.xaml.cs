using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.ConnectionView
{
    /// <summary>
    /// Interaction logic for LivePhasor.xaml
    /// </summary>
    public partial class LivePhasor : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout; this control has no logic of its own.
        /// </summary>
        public LivePhasor()
        {
            InitializeComponent();
        }
    }
}
