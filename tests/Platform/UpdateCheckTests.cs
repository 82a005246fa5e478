/*
 * One end-to-end test of update offers through the full app host. AppHost.Begin in the field
 * initializer and End in Dispose bracket the test, saving and then restoring the web proxy. The
 * test launches the app, registers an UpdateManager on a channel that finds nothing, starts
 * updates through TestApp, then switches to "beta" and checks the dialog it offers and the intent
 * sent when its Yes button is pressed.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.Widget;
using BibleScreen.Tests.App;
using Cirrious.CrossCore;
using Lorvinix.Mobile;
using Lorvinix.Mobile.Update;
using Xunit;

namespace BibleScreen.Tests.Platform
{
	/// <summary>
	/// L4/L8 update check: UpdateManager's own check against the Services program's update channels, offered through the
	/// app's UserInteraction plugin by AppModelBase and installed by AndroidUpdateInstaller.
	/// </summary>
	[Collection("Mvx")]
	public sealed class UpdateCheckTests : IDisposable
	{
		readonly IWebProxy m_oldProxy = AppHost.Begin();

		public void Dispose() => AppHost.End(m_oldProxy);

		[Fact]
		public async Task NewestEntryForAndroidIsOfferedOnceAndInstalledOnYesAndAnUnknownChannelFindsNothing()
		{
			// No installer package means the app did not come from a market, so updates may be
			// offered.
			Device.InstallerPackageName = null;
			await AppHost.Launch();
			var manager = new UpdateManager(Mvx.Resolve<UpdateInstaller>(), PlatformHost.DeviceSettingsIn("updates"), Mvx.Resolve<ApplicationInfo>()) { Channel = "nightly" };
			Mvx.RegisterSingleton(manager);
			await new TestApp().StartUpdates();
			int found = 0;
			manager.UpdateAvailable += (sender, e) => Interlocked.Increment(ref found);
			// A second on the "nightly" channel must bring no offer and no dialog.
			await Task.Delay(1000);
			Assert.Equal(0, found);
			Assert.Empty(Device.Invoke(() => Device.Dialogs.ToList()));

			manager.Channel = "beta";
			await manager.UpdateSoon();
			await AppHost.WaitFor(() => found == 1 && Device.Dialogs.Count == 1);
			await manager.UpdateSoon();
			// The second check raises the event again, but only one dialog is on screen, as the
			// Single below requires.
			await AppHost.WaitFor(() => found == 2);
			var dialog = Device.Invoke(() => Device.Dialogs.Single());
			Assert.Equal("Update available", dialog.Title);
			Assert.Equal("Version 1.10 beta is available. Install it now?", Device.Invoke(() => ((TextView) dialog.FindViewById(global::Android.Resource.Id.Message)).Text));

			Device.Invoke(() => dialog.FindViewById(global::Android.Resource.Id.Button1).PerformClick());
			await AppHost.WaitFor(() => Device.IntentsSent.Any(x => x.Action == Intent.ActionView));
			Assert.Equal("https://downloads.vendor.example/Mobile/BibleScreen/beta/BibleScreen-1.10.apk", Device.Invoke(() => Device.IntentsSent.Single(x => x.Action == Intent.ActionView).Data.ToString()));
		}
	}
}
