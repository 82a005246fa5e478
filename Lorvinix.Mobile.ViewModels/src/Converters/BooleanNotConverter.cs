/*
 * Value converter for two-way bool bindings: both directions negate, so a round trip restores the
 * original, e.g. true is shown as false and false written back becomes true.
 */
using Cirrious.CrossCore.Converters;
using System;
using System.Globalization;

namespace Lorvinix.Mobile.ViewModels.Converters
{
    /// <summary>
    /// Negates the specified value.
    /// </summary>
    public sealed class BooleanNotConverter : MvxValueConverter<bool, bool>
    {
        public const string Name = "BooleanNot";

        public BooleanNotConverter()
        {
        }

        protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }

        protected override bool ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }
    }
}
