using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Selmetra.PQSetup.Utility
{
    /// <summary>
    /// Attached property that makes the Enter key move the keyboard focus to the next control
    /// (as Tab does) inside the element it is set on; bound to the view models' MoveFocusOnEnterKey.
    /// Multi-line text boxes (AcceptsReturn) and buttons, check boxes and radio buttons keep their
    /// Enter key, so it can be set on a whole view.
    /// </summary>
    public static class EnterKeyTraversal
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(EnterKeyTraversal),
                new PropertyMetadata(false, isEnabledChanged));

        public static bool GetIsEnabled(DependencyObject target)
        {
            return (bool)target.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject target, bool value)
        {
            target.SetValue(IsEnabledProperty, value);
        }

        private static void isEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UIElement element)
            {
                element.PreviewKeyDown -= previewKeyDown;
                if ((bool)e.NewValue)
                    element.PreviewKeyDown += previewKeyDown;
            }
        }

        private static void previewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter)
                return;
            if (e.OriginalSource is TextBox textBox && textBox.AcceptsReturn)
                return;
            if (e.OriginalSource is System.Windows.Controls.Primitives.ButtonBase)
                return;
            if (e.OriginalSource is UIElement source)
            {
                // The binding of a text box is pushed on focus loss, so moving on also commits it.
                source.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }
    }
}
