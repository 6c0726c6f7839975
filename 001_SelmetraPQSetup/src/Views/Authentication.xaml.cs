/*
 * A dialog window that, once loaded, clears WS_SYSMENU from its window style, removing the title
 * bar buttons, and puts keyboard focus on the old-password box.
 */
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Selmetra.PQSetup.Views
{
    public partial class Authentication : Window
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
            // The native handle exists only after the window's source is created, which is the
            // case by Loaded.
            var hWnd = new WindowInteropHelper(this).Handle;
            // Read-modify-write of the style: only the WS_SYSMENU bit is cleared, every other
            // style bit is kept.
            _ = NativeMethods.SetWindowLong(hWnd, GWL_STYLE, NativeMethods.GetWindowLong(hWnd, GWL_STYLE) & ~WS_SYSMENU);
        }

        /// <summary>
        /// Constructor of class.
        /// </summary>
        public Authentication()
        {
            InitializeComponent();
        }

        private void WndAuthLoaded(object sender, RoutedEventArgs e)
        {
            // OldPasswd exposes its inner PasswordBox, so typing starts there.
            _ = OldPasswd.PasswordBox.Focus();
        }
    }
}
