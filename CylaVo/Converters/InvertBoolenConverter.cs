/*
 * Binding converter that negates a bool in both directions; a null or non-bool value makes the
 * cast throw.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace CylaVo.Converters
{
    public class InvertBoolenConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }
}
