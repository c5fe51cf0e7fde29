/*
 * Maps a bound bool to Visibility: true becomes Visible and false becomes Collapsed, so a hidden
 * element also gives up its layout space. The conversion is one-way, and ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace BrataTix.Module.CaptureScreen.Convert
{
    public class VisibilityConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws InvalidCastException for a non-bool value and NullReferenceException
            // for null.
            if ((bool)value)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
