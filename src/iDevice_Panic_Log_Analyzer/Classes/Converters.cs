using System;
using System.Globalization;
using System.Windows.Data;
using System.Text;

[ValueConversion(typeof(object), typeof(string))]
public class BytesToStringConverter : System.Windows.Data.IValueConverter
{
    /// <summary>
    /// Decodes the bytes as UTF-8; a null value shows as empty text.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
            return "";
        else
            return Encoding.UTF8.GetString(value as byte[]); // Will blow up if you send it something that isn't a byte[], intentionally
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // One-way only; edits are never written back.
        return null; // no need
    }
}
