using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.Tabs
{
    /// <summary>
    /// Connection verification tab: live meter, phasors, correction (phase mapping, inverted
    /// currents, auto-correct) and live chart; bound to ViewModelTabConnectionVerification.
    /// </summary>
    public partial class TabConnectionVerification : UserControl
    {
        public TabConnectionVerification()
        {
            InitializeComponent();
        }
    }
}
