/*
 * Binding converter between Uri and string: Convert gives the AbsoluteUri text and ConvertBack
 * parses text. Null passes through as null both ways. A target type other than string or Uri, or
 * text that fails to parse, throws InvalidOperationException.
 */
using Cirrious.CrossCore.Converters;
using System;
using System.Globalization;

namespace Lorvinix.Mobile.ViewModels.Converters
{
    /// <summary>
    /// Converts between a Uri and its string form.
    /// </summary>
    public sealed class UriValueConverter : MvxValueConverter<Uri, string>
    {
        public const string Name = "Uri";

        public UriValueConverter()
        {
        }

        protected override string Convert(Uri value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            if (targetType == typeof(string))
            {
                return value.AbsoluteUri;
            }

            throw new InvalidOperationException();
        }

        protected override Uri ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            Uri uri;

            // RelativeOrAbsolute lets text such as "docs/page" become a relative Uri instead of
            // failing.
            if (targetType == typeof(Uri) && Uri.TryCreate(value, UriKind.RelativeOrAbsolute, out uri))
            {
                return uri;
            }

            throw new InvalidOperationException();
        }
    }
}
