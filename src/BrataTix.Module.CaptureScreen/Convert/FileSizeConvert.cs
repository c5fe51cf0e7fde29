/*
 * Turns a byte count into a short size label for WPF bindings. Convert parses the bound value's
 * string form as an int and hands it to the static FileSize, which picks a unit by range and
 * truncates with integer division. ConvertBack returns its input untouched rather than undoing the
 * formatting.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace BrataTix.Module.CaptureScreen.Convert
{
    public class FileSizeConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws on ToString, and text that is not an integer or does not fit in
            // an int makes int.Parse throw.
            return FileSize(int.Parse(value.ToString()));
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            return value;
        }

        public static string FileSize(int size)
        {
            string vFileSize = "-";
            // Zero and negative sizes keep the "-" placeholder.
            if (size > 0)
            {
                // Unit steps mix 1024 and 1000. 2048 gives "2 KB", and 1536 gives "1 KB" after
                // truncation. 1,024,000 gives "1 MB", and int.MaxValue (2,147,483,647) gives "2
                // GB".
                if (size >= 1024 && size < 1024 * 1000)
                {
                    vFileSize = (size / 1024).ToString() + " KB";
                }
                else if (size < 1024)
                {
                    vFileSize = size.ToString() + " B";
                }
                else if (size >= 1024 * 1000 && size < 1024 * 1000 * 1000)
                {
                    vFileSize = (size / (1024 * 1000)).ToString() + " MB";
                }
                else if (size >= 1024 * 1000 * 1000)
                {
                    vFileSize = (size / (1024 * 1000 * 1000)).ToString() + " GB";
                }
            }
            return vFileSize;
        }
    
    }
}
