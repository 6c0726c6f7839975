/*
 * Maps true to Visible and false to Hidden; ConvertBack gives true only for Visible, so Collapsed
 * gives false too.
 */
using System.Windows;

namespace Selmetra.PQSetup.Helpers
{
    public class BooleanToHidden
    {
        public static Visibility Convert(bool value)
        {
            return (value.Equals(true)) ? Visibility.Visible : Visibility.Hidden;
        }

        public static bool ConvertBack(Visibility value)
        {
            return (value.Equals(Visibility.Visible)) ? true : false;
        }
    }
}
