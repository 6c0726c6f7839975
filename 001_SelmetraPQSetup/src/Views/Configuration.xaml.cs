/*
 * Hosts the configuration tabs: a button closes the window, a tab that becomes Hidden is removed
 * from the tab control, closing runs the view model's CloseWindow_Command, and after loading the
 * window stops sizing itself to its content.
 */
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.ViewModels;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Configuration View
    /// </summary>
    public partial class Configuration : Window
    {
        /// <summary>
        /// Constructor of class.
        /// </summary>
        public Configuration()
        {
            InitializeComponent();
        }
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TabItem_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var tabItem = sender as TabItem;
            // Only Hidden triggers removal; a tab turning Collapsed or Visible stays in Tabs.
            if (tabItem.Visibility.Equals(Visibility.Hidden))
            {
                var index = Tabs.Items.IndexOf(tabItem);
                Tabs.Items.RemoveAt(index);
            }
        }

        /// <summary>
        /// However the window closes, the view model stops the tab timers and the indicator poll.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            (DataContext as ViewModelConfiguration)?.CloseWindow_Command?.Execute(null);
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The change is queued back onto the UI thread through the dispatcher after Loaded
            // returns, so the window first takes its size from the content and afterwards keeps it
            // when the content changes.
            _ = Task.Run(() =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    SizeToContent = SizeToContent.Manual;
                }));
            }
            );
        }
    }
}
