using Android.App;
using BibleScreen.Core;

namespace BibleScreen.Droid
{
	/// <summary>
	/// The product configuration on Android, where the app is rated through its store page.
	/// </summary>
	public sealed class AndroidProductConfiguration : ProductConfiguration
	{
		public override string MarketAppInstallUrl => "https://play.google.com/store/apps/details?id=" + Application.Context.PackageName;
	}
}
