/*
 * Displays a window that removes the system-menu bit from its own native style when loaded, which
 * hides the title-bar close button, so closing goes through the button click handler.
 */
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System;

namespace Selmetra.PQSetup.Views.InstrumentViews
{
    /// <summary>
	/// Interaction logic for ShowStoredMeasurements.xaml
	/// </summary>
    public partial class ShowStoredMeasurements : Window
    {
        public ShowStoredMeasurements()
        {
            this.InitializeComponent();
        }

        #region Disable Close Button

        /// <summary>
        /// Passing index -16 to GetWindowLong and SetWindowLong selects the window's style value.
        /// </summary>
        const int GWL_STYLE = -16;

        const int WS_SYSMENU = 0x00080000; //system menu

        internal static class NativeMethods
        {
            [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
            internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

            [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
            internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Disable Close Button
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            int MenuStyle = NativeMethods.GetWindowLong(hwnd, GWL_STYLE);
            // Masking with ~WS_SYSMENU clears bit 0x00080000 and leaves the rest of the style read
            // just before unchanged; this is done on Loaded, after the native handle exists.
            NativeMethods.SetWindowLong(hwnd, GWL_STYLE, MenuStyle & ~(WS_SYSMENU));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
