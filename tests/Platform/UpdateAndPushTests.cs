/*
 * Tests of AndroidUpdateInstaller, of UpdateManager installing through it, and of
 * PushNotificationManager registration on a reset simulated device. The install tests check the
 * intents the device records, and the offer tests vary the installer package name that Begin sets.
 * The push tests watch RegistrationCompleted and IsSupported as the network and Play Services
 * status change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.Gms.Common;
using BibleScreen.Droid;
using Lorvinix.Mobile.Android;
using Lorvinix.Mobile.Android.PushNotifications;
using Lorvinix.Mobile.Update;
using Xunit;
using static BibleScreen.Tests.Platform.PlatformHost;

namespace BibleScreen.Tests.Platform
{
	/// <summary>
	/// L4 update check and install, L5 push registration.
	/// </summary>
	[Collection("Mvx")]
	public sealed class UpdateAndPushTests
	{
		const string c_apk = "https://downloads.example/app.apk";

		[Fact]
		public async Task UpdateManagerInstallsAnApkEntryByViewingItsUrl()
		{
			Begin();
			var manager = new UpdateManager(new AndroidUpdateInstaller(), DeviceSettingsIn("install"), new AndroidProductConfiguration());

			// The zip asset is skipped and the apk asset is installed.
			await manager.InstallUpdate(Entry("2.0", Asset("https://downloads.example/app.zip", "zip"), Asset(c_apk)));
			// An entry with no apk asset is rejected.
			await Assert.ThrowsAsync<ArgumentException>(() => manager.InstallUpdate(Entry("2.1", Asset("https://downloads.example/app.zip", "zip"))));

			// Exactly one intent was sent, so the rejected install sent none.
			var intent = Assert.Single(Device.Invoke(() => Device.IntentsSent.ToList()));
			Assert.Equal(Intent.ActionView, intent.Action);
			Assert.Equal(c_apk, intent.Data.ToString());
			// NewTask is checked alone, so any other flags on the intent do not matter.
			Assert.Equal(ActivityFlags.NewTask, intent.Flags & ActivityFlags.NewTask);
		}

		[Theory]
		[InlineData(null, true)]
		[InlineData("com.example.store", true)]
		[InlineData("com.android.vending", false)]
		[InlineData("com.google.android.feedback", false)]
		[InlineData("com.amazon.venezia", false)]
		public async Task UpdatesAreOfferedOnlyWhenNotInstalledFromAMarket(string installedFrom, bool allowed)
		{
			Begin();
			Device.InstallerPackageName = installedFrom;

			Assert.Equal(allowed, await new AndroidUpdateInstaller().CanInstallUpdates());
		}

		[Fact]
		public void OnlyAnAndroidApkWithAUrlCanBeInstalled()
		{
			var installer = new AndroidUpdateInstaller();

			Assert.False(installer.CanInstallUpdate(new EntryDto { Version = "2.0" }));
			// An entry needs an asset with a URL, and the platform must be exactly "android", so
			// "Android" fails.
			Assert.False(installer.CanInstallUpdate(Entry("2.0", Asset(null))));
			Assert.False(installer.CanInstallUpdate(Entry("2.0", Asset(c_apk, "apk", "Android"))));
			// One matching asset is enough, even after one for another platform.
			Assert.True(installer.CanInstallUpdate(Entry("2.0", Asset(c_apk, "apk", "ios"), Asset(c_apk))));
		}

		[Fact]
		public async Task PushRegistrationReportsAPrefixedTokenOnce()
		{
			Begin();
			var manager = new PushNotificationManager();
			var results = new List<PushNotificationRegistrationEventArgs>();
			manager.RegistrationCompleted += (sender, e) => results.Add(e);

			Assert.True(manager.IsSupported());
			Assert.True(manager.RegisterPushServiceAsync());
			await TestHost.WaitUntil(() => results.Count == 1);

			Assert.True(results[0].Success);
			Assert.StartsWith("gcm:", results[0].NotificationToken);
			Assert.Contains("000000000000", results[0].NotificationToken);
			// Once registration has succeeded, a second request returns false.
			Assert.False(manager.RegisterPushServiceAsync());
		}

		[Fact]
		public async Task OfflineRegistrationFailsOnceAndTurnsSupportOff()
		{
			Begin();
			Device.SetNetwork(false);
			var manager = new PushNotificationManager();
			var results = new List<PushNotificationRegistrationEventArgs>();
			manager.RegistrationCompleted += (sender, e) => results.Add(e);

			Assert.True(manager.RegisterPushServiceAsync());
			// Both the failure event and the loss of support must have happened.
			await TestHost.WaitUntil(() => results.Count == 1 && !manager.IsSupported());

			Assert.False(results[0].Success);
			Assert.Null(results[0].NotificationToken);
			Assert.False(manager.RegisterPushServiceAsync());
		}

		[Fact]
		public void WithoutPlayServicesPushStaysUnsupported()
		{
			Begin();
			Device.PlayServicesStatus = ConnectionResult.ServiceMissing;
			var manager = new PushNotificationManager();
			manager.RegistrationCompleted += (sender, e) => throw new InvalidOperationException("raised");

			// With Play Services missing, registration returns false without raising the event,
			// whose handler would throw.
			Assert.False(manager.RegisterPushServiceAsync());
			Device.PlayServicesStatus = ConnectionResult.Success;
			// Support stays off after the status is restored.
			Assert.False(manager.IsSupported());
		}
	}
}
