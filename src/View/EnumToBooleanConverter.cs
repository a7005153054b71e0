using System;
using System.Globalization;
using System.Windows.Data;

namespace Ralvirix.ShowYou.View
{
    /// <summary>
    /// Checks a radio button when the bound value is the converter parameter, and sets the value to
    /// the parameter when the button is checked.
    /// </summary>
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Equals(value, parameter);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => true.Equals(value) ? parameter : Binding.DoNothing;
    }
}
