using System.Windows;
using System.Windows.Controls;
using Selmetra.PQSetup.ViewModels;

namespace Selmetra.PQSetup.Views.Tabs
{
    /// <summary>
    /// Measurement tab: nominal values, scaling, mains signalling, harmonics and flicker sub-views;
    /// bound to ViewModelTabMeasurement.
    /// </summary>
    public partial class TabMeasurement : UserControl
    {
        public TabMeasurement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unloading the view (leaving the tab or closing the window) runs the view model's Unloaded_Command.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            (DataContext as ViewModelTabMeasurement)?.Unloaded_Command?.Execute(null);
        }
    }
}
