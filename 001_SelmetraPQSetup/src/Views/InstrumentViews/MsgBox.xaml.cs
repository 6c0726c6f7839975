/*
 * Shows a dialog window that, once loaded, clears the system-menu bit from its own native window
 * style through user32 calls, which removes the title-bar menu and close button, and closes itself
 * when its button click handler runs.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace Selmetra.PQSetup.Views.InstrumentViews
{
    /// <summary>
	/// Interaction logic for MsgBox.xaml
	/// </summary>
    public partial class MsgBox : Window
    {
        public MsgBox()
        {
            this.InitializeComponent();
        }

        #region Disable Close Button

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
            // This runs in Loaded because the native handle exists by then; clearing only
            // WS_SYSMENU keeps every other style bit, so for example 0x00CF0000 becomes
            // 0x00C70000.
            int MenuStyle = NativeMethods.GetWindowLong(hwnd, GWL_STYLE);
            NativeMethods.SetWindowLong(hwnd, GWL_STYLE, MenuStyle & ~(WS_SYSMENU));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
