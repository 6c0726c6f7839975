using System.Windows;

namespace Selmetra.PQSetup.Helpers
{
    /// <summary>
    /// Attached property that sets the DialogResult of a window when its value changes.
    /// </summary>
    public static class DialogCloser
    {
        // Change the DialogResult after value has changed
        private static void DialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;

            if (window != null)
            {
                // Setting DialogResult on a window shown with ShowDialog closes it; on a window
                // not shown as a dialog it throws.
                window.DialogResult = e.NewValue as bool?;
            }
        }

        public static readonly DependencyProperty DialogResultProperty =
        DependencyProperty.RegisterAttached("DialogResult", typeof(bool?),
        typeof(DialogCloser), new PropertyMetadata(DialogResultChanged));

        public static bool? GetDialogResult(Window target)
        {
            return target.GetValue(DialogResultProperty) as bool?;
        }

        public static void SetDialogResult(Window target, bool? value)
        {
            target.SetValue(DialogResultProperty, value);
        }
    }
}
