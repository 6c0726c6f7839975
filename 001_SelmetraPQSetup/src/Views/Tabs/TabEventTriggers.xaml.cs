using System.Windows;
using System.Windows.Controls;
using Selmetra.PQSetup.ViewModels;

namespace Selmetra.PQSetup.Views.Tabs
{
    /// <summary>
    /// Event triggers tab: dip, swell, interruption, RVC, waveform deviation, inrush current and
    /// mains signalling sub-views; bound to ViewModelTabEventTriggers.
    /// </summary>
    public partial class TabEventTriggers : UserControl
    {
        public TabEventTriggers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unloading the view (leaving the tab or closing the window) runs the view model's Unloaded_Command.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            (DataContext as ViewModelTabEventTriggers)?.Unloaded_Command?.Execute(null);
        }
    }
}
