/*
 * A dialog window whose only code removes the title bar buttons once loaded by clearing WS_SYSMENU
 * from the native window style.
 */
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// ChangeWifiPasswd View
    /// </summary>
    public partial class ChangeWifiPasswd : Window
    {
        //Removing Minikize/maximize/close Buttons from window title bar in WPF
        internal static class NativeMethods
        {
            [DllImport("user32.dll", SetLastError = true)]
            internal static extern int GetWindowLong(nint hWnd, int nIndex);
            [DllImport("user32.dll")]
            internal static extern int SetWindowLong(nint hWnd, int nIndex, int dwNewLong);
        }
        const int GWL_STYLE = -16;
        const int WS_SYSMENU = 0x00080000; //maximize/minimize menu is WS_SYSMENU.

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hWnd = new WindowInteropHelper(this).Handle;
            // The current style is read first and only the WS_SYSMENU bit is masked off, so the
            // other style bits survive the SetWindowLong call.
            _ = NativeMethods.SetWindowLong(hWnd, GWL_STYLE, NativeMethods.GetWindowLong(hWnd, GWL_STYLE) & ~WS_SYSMENU);
        }
        /// <summary>
        /// Constructor of class.
        /// </summary>
        public ChangeWifiPasswd()
        {
            InitializeComponent();
        }
    }
}
