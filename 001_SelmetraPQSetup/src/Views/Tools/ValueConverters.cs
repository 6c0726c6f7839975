using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Views.Tools
{
    internal static class ImagePath
    {
        /// <summary>
        /// "/PQSetup;component/..." path of GlobalConst to an image; a converter's result is not
        /// passed through the ImageSource type converter, so the image is made here.
        /// </summary>
        internal static BitmapImage ToImage(string path)
        {
            return new BitmapImage(new Uri("pack://application:,,," + path, UriKind.Absolute));
        }
    }

    /// <summary>
    /// true gives Visible, false gives Collapsed (the IsVisible* flags of the view models).
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool b && b) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility v && v == Visibility.Visible;
        }
    }

    /// <summary>
    /// Negates a bool, e.g. a date picker enabled while "start immediately" is not checked.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }

    /// <summary>
    /// Battery charge in percent to the status picture of GlobalConst.ImageList_BatteryStatus;
    /// -1 (mains powered, set by ViewModelConfiguration) gives the mains picture.
    /// </summary>
    public class BatteryStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var images = GlobalConst.ImageList_BatteryStatus;
            int charge = value is int i ? i : -1;
            if (charge < 0)
                return ImagePath.ToImage(images[images.Length - 1]);
            // 0..12 -> Batt0, 13..37 -> Batt25, ... 88..100 -> Batt100
            int index = (int)Math.Round(Math.Min(charge, 100) / 25.0, MidpointRounding.AwayFromZero);
            return ImagePath.ToImage(images[index]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Wi-Fi client RSSI in dBm (0 = no reading) to the picture of GlobalConst.ImageList_WifiStrength.
    /// </summary>
    public class WifiStrengthToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var images = GlobalConst.ImageList_WifiStrength;
            int rssi = value is int i ? i : 0;
            int index;
            if (rssi >= 0 || rssi <= -90) index = 0;
            else if (rssi <= -80) index = 1;
            else if (rssi <= -70) index = 2;
            else if (rssi <= -60) index = 3;
            else index = 4;
            return ImagePath.ToImage(images[index]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Session activity to the picture of GlobalConst.ImageList_SessionActivity (active or not).
    /// </summary>
    public class SessionActivityToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isActive = value is ENUM_SessionActivity activity && activity == ENUM_SessionActivity.active;
            return ImagePath.ToImage(GlobalConst.ImageList_SessionActivity[isActive ? 1 : 0]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Two-way between an enum property and a radio button: parameter is the member name.
    /// </summary>
    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool b && b) ? Enum.Parse(targetType, parameter.ToString()) : Binding.DoNothing;
        }
    }
}
