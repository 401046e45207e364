using System;
using System.Globalization;
using System.Windows.Data;

namespace IxreBex.UI
{
    /// <summary>
    /// Shows a quantity in a text box and reads it back. The parameter UQI asks for an unsigned
    /// whole quantity: text that is not one leaves the bound value as it was.
    /// </summary>
    public class QuantityFieldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToString(value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int quantity;
            if ((string)parameter == "UQI" && int.TryParse((string)value, NumberStyles.None, culture, out quantity))
                return quantity;
            return Binding.DoNothing;
        }
    }
}
