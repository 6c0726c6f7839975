/*
 * Maps true to Visible and false to Collapsed; ConvertBack gives true only for Visible, so Hidden
 * also gives false.
 */
using System.Windows;

namespace Selmetra.PQSetup.Helpers
{
    public class BooleanToCollapsed
    {
        public static Visibility Convert(bool value)
        {
            return (value.Equals(true)) ? Visibility.Visible : Visibility.Collapsed;
        }

        public static bool ConvertBack(Visibility value)
        {
            return (value.Equals(Visibility.Visible)) ? true : false;
        }
    }
}
