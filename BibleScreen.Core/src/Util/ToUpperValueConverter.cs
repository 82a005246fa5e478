/*
 * A binding value converter that shows a string in upper case, using the current culture's casing
 * rules.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace BibleScreen.Core.Util
{
    public sealed class ToUpperValueConverter : MvxValueConverter<String>
    {
        protected override object Convert(String value, Type targetType, Object parameter, CultureInfo culture)
        {
            return value.ToUpper();
        }
    }
}
