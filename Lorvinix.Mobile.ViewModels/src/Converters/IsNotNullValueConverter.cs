/*
 * One-way converter that yields true for any non-null value, including an empty string or zero. It
 * has no reverse conversion: ConvertBack returns MvxBindingConstant.UnsetValue instead of a value.
 */
using Cirrious.CrossCore.Converters;
using System;
using System.Globalization;

namespace Lorvinix.Mobile.ViewModels.Converters
{
    /// <summary>
    /// Returns whether the specified value is not null.
    /// </summary>
    public sealed class IsNotNullValueConverter : IMvxValueConverter
    {
        public const string Name = "IsNotNull";

        public IsNotNullValueConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }
    }
}
