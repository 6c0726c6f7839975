using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// AboutBox  View
    /// </summary>
    public partial class AboutBox : Window
    {
        //Removing Minikize/maximize/close Buttons from window title bar in WPF
        internal static class NativeMethods
        {
            [DllImport("user32.dll")]
            internal static extern int GetWindowLong(nint hwnd, int index);

            [DllImport("user32.dll")]
            internal static extern int SetWindowLong(nint hwnd, int index, int newStyle);

            [DllImport("user32.dll")]
            internal static extern bool SetWindowPos(nint hwnd, nint hwndInsertAfter, int x, int y, int width, int height, uint flags);
            [DllImport("user32.dll")]
            internal static extern nint SendMessage(nint hwnd, uint msg, nint wParam, nint lParam);
        }
        /// <summary>
        /// Passing -16 to GetWindowLong/SetWindowLong selects the window style word.
        /// </summary>
        const int GWL_STYLE = -16;
        /// <summary>
        /// Clearing this style bit removes the system menu along with the minimize, maximize and
        /// close buttons.
        /// </summary>
        const int WS_SYSMENU = 0x00080000;  //maximize/minimize menu is WS_SYSMENU.

        /// <summary>
        /// Constructor of class
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes the system menu, and with it the title bar buttons, from the window.
        /// </summary>
        protected override void OnSourceInitialized(System.EventArgs e)
        {
            // The native handle first exists in OnSourceInitialized, so the style must be changed
            // here and not in the constructor.
            var hwnd = new WindowInteropHelper(this).Handle;
            // Reads the current style and clears only WS_SYSMENU, so every other style bit stays
            // as it was.
            _ = NativeMethods.SetWindowLong(hwnd, GWL_STYLE, NativeMethods.GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
        }
    }
}
