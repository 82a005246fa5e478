/*
 * Checks each converter through the untyped IMvxValueConverter interface, as bindings call it. It
 * covers boolean negation both ways, the null checks one way only, Uri to text and back, and
 * upper-casing. No test resets the Mvx container, so the class stays outside the "Mvx" collection.
 */
using System;
using System.Globalization;
using BibleScreen.Core.Util;
using Cirrious.CrossCore.Converters;
using Lorvinix.Mobile.ViewModels.Converters;
using Xunit;

namespace BibleScreen.Tests.ViewModels
{
	/// <summary>
	/// Converters as the binding engine calls them: through IMvxValueConverter with untyped values.
	/// </summary>
	public sealed class ConverterTests
	{
		[Fact]
		public void BooleanAndNullConvertersMapOneWayOrBothWays()
		{
			IMvxValueConverter not = new BooleanNotConverter();
			Assert.Equal(false, not.Convert(true, typeof(bool), null, null));
			Assert.Equal(true, not.ConvertBack(false, typeof(bool), null, null));

			IMvxValueConverter isNull = new IsNullValueConverter();
			IMvxValueConverter isNotNull = new IsNotNullValueConverter();
			Assert.Equal(true, isNull.Convert(null, typeof(bool), null, null));
			Assert.Equal(false, isNull.Convert("x", typeof(bool), null, null));
			Assert.Equal(false, isNotNull.Convert(null, typeof(bool), null, null));
			Assert.Equal(true, isNotNull.Convert("x", typeof(bool), null, null));
			// The null checks have no inverse: ConvertBack returns the UnsetValue marker, compared
			// by reference, whatever is passed in.
			Assert.Same(MvxBindingConstant.UnsetValue, isNull.ConvertBack(true, typeof(object), null, null));
			Assert.Same(MvxBindingConstant.UnsetValue, isNotNull.ConvertBack(true, typeof(object), null, null));
		}

		[Fact]
		public void UriConverterWritesAbsoluteTextAndReadsAnyUri()
		{
			IMvxValueConverter uri = new UriValueConverter();

			// The space in the path comes out escaped as %20 in the absolute text.
			Assert.Equal("http://a.example/b%20c", uri.Convert(new Uri("http://a.example/b c"), typeof(string), null, null));
			Assert.Null(uri.Convert(null, typeof(string), null, null));
			// Only a string target type is accepted; asking for object throws rather than
			// returning the Uri.
			Assert.Throws<InvalidOperationException>(() => uri.Convert(new Uri("http://a.example/"), typeof(object), null, null));
			// Text that is not absolute still converts, to a relative Uri.
			Assert.Equal(new Uri("page/2", UriKind.Relative), uri.ConvertBack("page/2", typeof(Uri), null, null));
			Assert.Null(uri.ConvertBack(null, typeof(Uri), null, null));
			Assert.Throws<InvalidOperationException>(() => uri.ConvertBack("page/2", typeof(string), null, null));
		}

		[Fact]
		public void ToUpperConverterUpperCasesText()
		{
			Assert.Equal("JOHN 3:16", new ToUpperValueConverter().Convert("John 3:16", typeof(string), null, CultureInfo.InvariantCulture));
		}
	}
}
