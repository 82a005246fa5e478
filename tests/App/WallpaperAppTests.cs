/*
 * Drives the app through its screens using AppHost and Device. The tests open the wallpapers list
 * from the video feed's menu, poll UI state until asynchronous loads settle, and check paging,
 * section indexing, the saved filter, retry after an error, the thumbnail cache, and the wallpaper
 * screen's size choice, set and share actions. AppHost.Begin runs in the field initializer, and
 * Dispose passes its returned proxy back to AppHost.End. The constructor and Dispose both null
 * VotdWallpaperManager's static instance, so no manager state crosses tests or reaches other
 * classes in the "Mvx" collection. UI calls go through Device.Invoke, and checks that depend on
 * loading go through WaitFor.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using BibleScreen.Core.ViewModels;
using BibleScreen.Core.Votd;
using BibleScreen.Droid.Views;
using Resource = BibleScreen.Droid.Resource;
using Xunit;

namespace BibleScreen.Tests.App
{
	/// <summary>
	/// Jobs J9-J10: the wallpapers list and a wallpaper, from the video feed's menu, against the
	/// verse API of the Services program (12 verses, 8 with a picture that fits the 1080x1920 device).
	/// </summary>
	[Collection("Mvx")]
	public sealed class WallpaperAppTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor body, so the host is already set up when
		/// ForgetWallpaperManager runs; the returned proxy is kept so Dispose can restore it.
		/// </summary>
		readonly IWebProxy m_oldProxy = AppHost.Begin();

		// The list's manager lives as long as the process (as on the device); each test starts
		// without it, and leaves none behind for the view model tests' doubles.
		public WallpaperAppTests() => ForgetWallpaperManager();

		public void Dispose()
		{
			AppHost.End(m_oldProxy);
			ForgetWallpaperManager();
		}

		[Fact]
		public async Task ListLoadsEveryPageFiltersKeepsTheFilterAndRetriesAfterAnError()
		{
			var list = await AppHost.OpenFromFeed<WallpapersView>(Resource.Id.action_wallpapers);
			var grid = (GridView) list.FindViewById(Resource.Id.wallpapers_grid);
			// Checking IsLoading as well as the count means the view model has finished, not just
			// drawn 12 children while more work is pending.
			await WaitFor(() => grid.ChildCount == 12 && !((WallpapersViewModel) list.ViewModel).IsLoading);
			var sections = (ISectionIndexer) grid.Adapter;
			// The indexer maps position 0 to the "Gen" section, and the "1 Jn" section starts at
			// position 11, the last of the 12 items.
			Assert.Equal("Gen", sections.GetSections()[sections.GetSectionForPosition(0)].ToString());
			Assert.Equal(11, sections.GetPositionForSection(Array.IndexOf(sections.GetSections().Select(x => x.ToString()).ToArray(), "1 Jn")));
			// The drawable's text gives the requested thumbnail address and its 360x540 size, so
			// this waits for the last item's picture to arrive.
			await WaitFor(() => ((ImageView) grid.GetChildAt(11)).Drawable.ToString() == "https://votdapi.vendor.example/v1/thumbnails/v62-4-19/360x540.png 360x540");

			// Filtering to verses with a picture cuts the 12 items down to 8.
			Device.Invoke(() => list.SelectOptionsItem(Resource.Id.action_only_verses_with_wallpaper));
			await WaitFor(() => grid.ChildCount == 8 && !((WallpapersViewModel) list.ViewModel).IsLoading);
			// A restart builds the list's manager again, from the user settings.
			Device.Invoke(() => list.Finish());
			// Nulling the singleton after Finish forces a new manager that reads the filter from
			// settings, so a checked menu item and 8 items show the choice was saved.
			ForgetWallpaperManager();
			list = await AppHost.OpenFromFeed<WallpapersView>(Resource.Id.action_wallpapers);
			Assert.True(Device.Invoke(() => list.OptionsMenu.FindItem(Resource.Id.action_only_verses_with_wallpaper).IsChecked));
			await WaitFor(() => ((GridView) list.FindViewById(Resource.Id.wallpapers_grid)).ChildCount == 8);
			// The filter is switched back to all verses so the retry step below expects 12 items.
			Device.Invoke(() => list.SelectOptionsItem(Resource.Id.action_all_verses));

			Device.Invoke(() => list.Finish());
			ForgetWallpaperManager();
			// The network is turned off before the list opens, so the first load fails and the
			// error shows in the platform's empty view.
			Device.SetNetwork(false);
			list = await AppHost.OpenFromFeed<WallpapersView>(Resource.Id.action_wallpapers);
			var error = list.FindViewById(global::Android.Resource.Id.Empty);
			await WaitFor(() => error.Visibility == ViewStates.Visible);
			Device.SetNetwork(true);
			// A click on the error view retries, and success must both fill the grid and hide the
			// error.
			Device.Invoke(() => error.PerformClick());
			await WaitFor(() => ((GridView) list.FindViewById(Resource.Id.wallpapers_grid)).ChildCount == 12 && error.Visibility == ViewStates.Gone);
		}

		[Fact]
		public void ThumbnailCacheCountsKilobytesAndDropsTheLeastRecentlyUsed()
		{
			// Each 100x100 ARGB_8888 bitmap takes 40,000 bytes, so two fit in 100 kilobytes but
			// the third goes over the limit and evicts "a", the least recently used.
			var cache = new BibleScreen.Droid.Util.BitmapLruCache(100);
			foreach (var url in new[] { "a", "b", "c" })
				cache.PutBitmap(url, global::Android.Graphics.Bitmap.CreateBitmap(100, 100, global::Android.Graphics.Bitmap.Config.Argb8888));

			Assert.Null(cache.GetBitmap("a"));
			Assert.NotNull(cache.GetBitmap("c"));
		}

		[Fact]
		public async Task WallpaperDownloadsListsSizesDownloadsAnotherSetsAndShares()
		{
			var list = await AppHost.OpenFromFeed<WallpapersView>(Resource.Id.action_wallpapers);
			var grid = (GridView) list.FindViewById(Resource.Id.wallpapers_grid);
			await WaitFor(() => grid.ChildCount == 12);
			// Item 7 is the verse John 3:16, whose wallpaper screen opens next.
			Device.Invoke(() => grid.PerformItemClick(grid.GetChildAt(7), 7, 7));
			await WaitFor(() => Device.CurrentActivity is WallpaperView);
			var view = Device.Invoke(() => (WallpaperView) Device.CurrentActivity);
			var viewModel = (WallpaperViewModel) view.ViewModel;
			var image = (ImageView) view.FindViewById(Resource.Id.wallpaper_image);
			var progress = (ProgressBar) view.FindViewById(Resource.Id.download_progress);
			Assert.Equal("John 3:16", Device.Invoke(() => view.Title));
			// The first download is the 1000x1000 file, and the progress bar reaches 100 and hides
			// when it finishes.
			await WaitFor(() => image.Drawable.ToString() == "bytes 1000x1000" && progress.Progress == 100 && progress.Visibility == ViewStates.Gone);

			Device.Invoke(() => view.SelectOptionsItem(Resource.Id.action_wallpaper_sizes));
			Assert.Equal(new[] { "1440×2560", "1080×1920 (Wallpaper, Tumblr)", "1920×1080", "1000×1000", "1200×627 (Facebook, Pinterest)", "640×480 (Twitter, Google+)" },
				Device.Invoke(() => AppHost.Views(SizesList()).OfType<TextView>().Select(x => x.Text).ToArray()));
			// A second pick while the first size still downloads replaces that download.
			Device.Invoke(() =>
			{
				// Both picks happen in one UI call, so the second (index 1, 1080×1920) starts
				// before the first (1440×2560) can finish and must replace it without a crash.
				SizesList().PerformItemClick(null, 0, 0);
				view.SelectOptionsItem(Resource.Id.action_wallpaper_sizes);
				SizesList().PerformItemClick(null, 1, 1);
			});
			await WaitFor(() => image.Drawable.ToString() == "bytes 1080x1920" && !viewModel.IsWorking);
			Assert.Empty(Device.Crashes);
			Assert.Equal(100, progress.Progress);

			Device.Invoke(() => view.SelectOptionsItem(Resource.Id.action_set_wallpaper));
			// Setting the wallpaper hands the device exactly the bytes shown.
			Assert.Equal(viewModel.BitmapBytes, Device.Wallpaper.Image);

			Device.Invoke(() => view.SelectOptionsItem(Resource.Id.action_share));
			var intent = Device.Invoke(() => Device.IntentsSent.Last());
			Assert.Equal(Intent.ActionSend, intent.Action);
			Assert.Equal("Great Bible Art! John 3:16", intent.GetStringExtra(Intent.ExtraSubject));
			Assert.Equal("Great Bible Art! John 3:16 from Biblia.com. https://biblia.com/bible/John3%3A16", intent.GetStringExtra(Intent.ExtraText));
			// The stream extra is a file-provider content URI naming the file written under the
			// cache's wallpapers folder.
			Assert.Contains("android.intent.extra.STREAM=content://com.lorvinix.biblescreen.fileprovider/wallpapers/v43-3-16.png", intent.ToString());
			Assert.Equal(viewModel.BitmapBytes, System.IO.File.ReadAllBytes(System.IO.Path.Combine(Application.Context.CacheDir.Path, "wallpapers", "v43-3-16.png")));
		}

		/// <summary>
		/// Returns the only ListView in the most recent dialog's view tree, so the sizes menu must
		/// be opened first.
		/// </summary>
		static ListView SizesList() => AppHost.Views(Device.Dialogs.Last().Window.DecorView).OfType<ListView>().Single();

		/// <summary>
		/// Reflection nulls the private static s_instance, so this breaks if that field is renamed.
		/// </summary>
		static void ForgetWallpaperManager() => typeof(VotdWallpaperManager).GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

		static Task WaitFor(Func<bool> condition, int timeoutMilliseconds = 10000) => AppHost.WaitFor(condition, timeoutMilliseconds);
	}
}
