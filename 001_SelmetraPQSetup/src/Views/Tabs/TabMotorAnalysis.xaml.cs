using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.Tabs
{
    /// <summary>
    /// Motor analysis tab: live meter, nameplate and limits; bound to ViewModelTabMotorAnalyze.
    /// </summary>
    public partial class TabMotorAnalysis : UserControl
    {
        public TabMotorAnalysis()
        {
            InitializeComponent();
        }
    }
}
