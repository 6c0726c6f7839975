using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Selmetra.PQSetup
{
    /// <summary>
    /// Utility class that can be used to track the current owner of modal Window in WPF (works with OleMainThreadWndClass& other kind of owner that are not subscribed
    /// to Application.Current.Windows collection).
    /// </summary>
    public class DialogOwnerTracker
    {
        private class Scope : System.IDisposable
        {
            private Window window;

            private bool _disposed;

            public Scope(Window window)
            {
                this.window = window;
            }

            public void Dispose() 
            {
                // A second Dispose call leaves the stack untouched.
                if (_disposed)
                {
                    return;
                }
                using var scope = WindowsLock.EnterScope();

                // This removes the first matching entry, so the window leaves the stack even when
                // dialogs close out of order.
                Windows.Remove(this.window);
                _disposed = true;
            }
        }

        private static readonly List<Window> Windows = [];

        private static readonly System.Threading.Lock WindowsLock = new System.Threading.Lock();


        public static Window GetCurrentOwner()
        {
            using var scope = WindowsLock.EnterScope();

            // Returns null when no tracked dialog is open, which leaves the new window without an
            // owner.
            return Windows.LastOrDefault();
        }

        private static System.IDisposable Push(Window window)
        {
            using var scope = WindowsLock.EnterScope();

            Windows.Add(window);
            return new Scope(window);
        }

        /// <summary>
        /// Shows the window as a dialog and tracks it as the new owner.
        /// </summary>
        public static bool? ShowDialog(Window window)
        {
            // The owner must be read before this window is pushed, or the window would become its
            // own owner.
            window.Owner = GetCurrentOwner();

            // The window stays on the stack only while ShowDialog blocks and is removed when the
            // dialog closes.
            using var scope = Push(window);
            return window.ShowDialog();
        }
    }
}
