/*
 * Code-behind whose constructor only builds the control's XAML-defined content through
 * InitializeComponent and adds no other logic.
 */
using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for MainsSignalingVoltage.xaml
    /// </summary>
    public partial class MainsSignalingVoltage : UserControl
    {
        public MainsSignalingVoltage()
        {
            InitializeComponent();
        }
    }
}
