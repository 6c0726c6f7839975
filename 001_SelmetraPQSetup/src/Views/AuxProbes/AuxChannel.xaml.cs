using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.AuxProbes
{
    /// <summary>
    /// Interaction logic for AuxChannel.xaml
    /// </summary>
    public partial class AuxChannel : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout, including the ProbeName text box.
        /// </summary>
        public AuxChannel()
        {
            InitializeComponent();
        }
    }
}
