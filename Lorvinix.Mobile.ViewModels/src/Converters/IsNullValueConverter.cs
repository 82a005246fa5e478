/*
 * One-way converter that yields true only for null and so mirrors IsNotNullValueConverter.
 * ConvertBack offers no value and returns MvxBindingConstant.UnsetValue.
 */
using Cirrious.CrossCore.Converters;
using System;
using System.Globalization;

namespace Lorvinix.Mobile.ViewModels.Converters
{
    /// <summary>
    /// Returns whether the specified value is null.
    /// </summary>
    public sealed class IsNullValueConverter : IMvxValueConverter
    {
        public const string Name = "IsNull";

        public IsNullValueConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }
    }
}
