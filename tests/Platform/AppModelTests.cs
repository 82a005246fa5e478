/*
 * Tests of an app model built on AppModelBase, covering endpoint-kind registration, activity
 * lifetime, the development tools list and the endpoint and update-channel choices, all against
 * the simulated Android device. Each test starts with Begin, which resets the device and the Mvx
 * container. The test then registers the singletons the code under test resolves, drives it
 * through Device or the view models, and checks resolved services, stored settings and the events
 * TestApp records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Net;
using BibleScreen.Droid;
using Chance.MvvmCross.Plugins.UserInteraction;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Platform;
using Lorvinix.Mobile;
using Lorvinix.Mobile.Android;
using Lorvinix.Mobile.Android.Utility.NetworkConnectivity;
using Lorvinix.Mobile.Lifecycle;
using Lorvinix.Mobile.Update;
using Lorvinix.Mobile.ViewModels;
using Lorvinix.Mobile.ViewModels.Android;
using Lorvinix.Mobile.ViewModels.DevelopmentTools;
using Xunit;
using static BibleScreen.Tests.Platform.PlatformHost;

namespace BibleScreen.Tests.Platform
{
	/// <summary>
	/// L8 AppModelBase (with L3 endpoints: it registers the kind provider once per process), L7 tools.
	/// </summary>
	[Collection("Mvx")]
	public sealed class AppModelTests
	{
		[Fact]
		public void InitializeRegistersOneSettingsBackedEndpointKindForServiceUris()
		{
			Begin();
			// These are registered before Initialize, so they are in the container when Initialize
			// or the services it registers resolve them.
			Mvx.RegisterSingleton<UpdateInstaller>(new AndroidUpdateInstaller());
			Mvx.RegisterSingleton<ApplicationInfo>(new AndroidProductConfiguration());
			var app = new TestApp();
			app.Initialize();
			var provider = Mvx.Resolve<DeviceSettingsServiceEndpointKindProvider>();

			// One provider instance must back the concrete type, the interface and
			// ServiceEndpointUtility's static hook.
			Assert.Same(app, Mvx.Resolve<IApplicationLifecycle>());
			Assert.Same(provider, Mvx.Resolve<IServiceEndpointKindProvider>());
			Assert.Same(provider, ServiceEndpointUtility.ServiceEndpointKindProvider);
			Assert.Equal("stable", Mvx.Resolve<UpdateManager>().Channel);
			Mvx.Resolve<UserSettings>().SetBoolValue("Muted", true);
			// After a write, the settings database must exist under Documents/User, the folder
			// given by TestApp's local user data factory.
			Assert.True(File.Exists(Path.Combine(Documents, "User", "UserSettings.db")));

			// The prefix starts at "Secure" and follows the provider's kind.
			Assert.Equal("Secure", ServiceEndpointUtility.GetPrefix());
			provider.SetKind("Beta");
			Assert.Equal("Beta", ServiceEndpointUtility.GetPrefix());
			// A new provider over a new DeviceSettings reads "Beta" back, so the kind is kept in
			// device settings and not only in memory.
			Assert.Equal("Beta", new DeviceSettingsServiceEndpointKindProvider(new DeviceSettings(new LocalDeviceDataConnectorProviderFactory())).GetKind());
			provider.SetKind("Staging");
			// The test expects the "Staging" kind to give the "Secure" prefix.
			Assert.Equal("Secure", ServiceEndpointUtility.GetPrefix());

			// The app's AppSettings.txt has no endpoints.
			Assert.Null(ServiceEndpointUtility.GetConfigurationUri("UserService", ""));
			// A non-empty path with no configured endpoint throws, where the empty path gave null.
			Assert.Throws<ArgumentException>(() => ServiceEndpointUtility.GetConfigurationUri("UserService", "/api/v1"));
			Assert.Throws<ArgumentNullException>(() => ServiceEndpointUtility.GetConfigurationUri(null));
			// Initialize already registered the provider, so a second registration throws.
			Assert.Throws<InvalidOperationException>(() => ServiceEndpointUtility.RegisterServiceEndpointKindProvider(provider));
		}

		[Fact]
		public void LifetimeMonitorActivatesTheAppAndAnHourAwayStartsANewSession()
		{
			Begin();
			var monitor = AndroidSetupUtility.CreateLifetimeMonitor();
			Mvx.RegisterSingleton<IMvxLifetime>(monitor);
			var app = new TestApp();
			app.Finish();
			Activity first = new Activity(), second = new Activity();

			// The app stays active while any activity is started, so stopping only the first one
			// raises nothing.
			monitor.OnCreate(first);
			monitor.OnStart(first);
			monitor.OnCreate(second);
			monitor.OnStart(second);
			monitor.OnStop(first);
			Assert.True(app.IsActive);
			monitor.OnStop(second);
			// Stopping the last started activity deactivates the monitor.
			Assert.False(((IActiveLifetime) monitor).IsActive);
			monitor.OnStart(second);
			monitor.OnStop(second);
			// An hour and a minute pass.
			typeof(AppModelBase).GetField("m_deactivatedTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app, (DateTimeOffset?) DateTimeOffset.UtcNow.AddMinutes(-61));
			// m_deactivatedTime was just moved back 61 minutes by reflection, so this start raises
			// ApplicationActivated with a true value, which TestApp records as "new session".
			monitor.OnStart(second);

			Assert.Equal(new[] { "activated", "deactivated", "activated", "deactivated", "new session" }, app.Events);
			// This app is finished while the monitor is already active, so it records one
			// new-session activation and no earlier events.
			var late = new TestApp();
			late.Finish();
			Assert.Equal(new[] { "new session" }, late.Events);
		}

		[Fact]
		public async Task DevelopmentToolsListTheBuiltInToolsFirstAndTheNetworkLabelFollowsTheDevice()
		{
			Begin();
			AndroidSetupUtility.InitializePlatformServices(new Setup(Application.Context));
			var settings = DeviceSettingsIn("tools");
			// The built-in endpoint and update-channel tools need these two in the container.
			Mvx.RegisterSingleton(new DeviceSettingsServiceEndpointKindProvider(settings));
			Mvx.RegisterSingleton(new UpdateManager(new CountingInstaller(), settings, new AndroidProductConfiguration()));
			var provider = new ExtraToolProvider();
			var tools = new DevelopmentToolsViewModel(provider);
			var shown = new List<string>();
			// Titles are recorded when a choice tool asks for a choice; label changes below add
			// the label's new value.
			tools.ChoiceRequested += (sender, e) => shown.Add(e.Value.Title);
			// Index 2 is the network connectivity label, after the two built-in choice tools.
			var label = (LabelDevelopmentToolViewModel) tools.Tools[2];
			label.PropertyChanged += (sender, e) => shown.Add(label.Value);

			// Selecting every tool opens both choices, leaves the label unchanged and runs Clear
			// cache once.
			foreach (var tool in tools.Tools)
				tools.SelectToolCommand.Execute(tool);
			Assert.Equal("Wifi", label.Value);
			Device.SetNetwork(false);
			// Going offline changes the label to "None", the third recorded entry; going back on
			// mobile data gives "Mobile", the fourth.
			await WaitFor(() => shown.Count == 3);
			Assert.False(NetworkConnectivityUtility.IsConnected(Application.Context));
			Device.SetNetwork(true, ConnectivityType.Mobile);
			await WaitFor(() => shown.Count == 4);

			Assert.Equal(new[] { "Service endpoint", "Update channel", "Network connectivity", "Clear cache" }, tools.Tools.Select(x => x.Title));
			// The list is read through Device.Invoke, the same way WaitFor reads its condition.
			Assert.Equal(new[] { "Service endpoint", "Update channel", "None", "Mobile" }, Device.Invoke(() => shown.ToList()));
			Assert.Equal(1, provider.Runs);
		}

		[Fact]
		public async Task ChangingTheEndpointStoresItAndRestartsTheAppAfterTheAlert()
		{
			Begin();
			AndroidSetupUtility.InitializePlatformServices(new Setup(Application.Context));
			var ui = new FakeUserInteraction();
			Mvx.RegisterSingleton<IUserInteraction>(ui);
			var settings = DeviceSettingsIn("endpoint");
			var provider = new DeviceSettingsServiceEndpointKindProvider(settings);
			var choice = new ServiceEndpointViewModel(provider);
			var previous = Device.AppAssembly;
			// The restart is expected to land on LauncherActivity, which is found through this
			// assembly; the old assembly is restored in finally.
			Device.AppAssembly = typeof(LauncherActivity).Assembly;
			try
			{
				Device.Launch(typeof(Activity));
				Assert.Equal(0, choice.SelectedItemIndex);
				// Choosing the kind already selected at index 0 stores nothing and shows no alert.
				choice.SelectedItem = "Secure";
				Assert.Empty(ui.Shown);

				// Index 1 stores "Beta" and shows the restart alert, and the current activity
				// stays the same until the alert is answered.
				choice.SelectedItemIndex = 1;
				Assert.Equal("Beta", settings.GetStringValue(DeviceSettings.KeyServiceEndpointKind));
				Assert.Equal(new[] { "The app must be restarted." }, ui.Shown);
				Assert.Equal(typeof(Activity), Device.Invoke(() => Device.CurrentActivity.GetType()));
				// Completing Answer completes the Task that AlertAsync returned.
				ui.Answer.SetResult(true);

				// Once the alert is answered, the device must hold a single LauncherActivity.
				await WaitFor(() => Device.Activities.Count == 1 && Device.CurrentActivity is LauncherActivity);
				Assert.Equal("Beta", provider.GetKind());
			}
			finally
			{
				Device.AppAssembly = previous;
			}
		}

		[Fact]
		public async Task ChangingTheUpdateChannelKeepsItAndChecksAgain()
		{
			Begin();
			var installer = new CountingInstaller();
			var info = new AndroidProductConfiguration();
			var manager = new UpdateManager(installer, DeviceSettingsIn("channel"), info);
			var choice = new UpdateChannelViewModel(manager);

			Assert.Equal("stable", choice.SelectedItem);
			// Selecting index 0 must not start a check: after the change to "beta" exactly one
			// check is counted, and the extra 200 ms leave room for a second one to show up.
			choice.SelectedItemIndex = 0;
			choice.SelectedItem = "beta";
			await TestHost.WaitUntil(() => installer.Checks == 1);
			await Task.Delay(200);

			Assert.Equal(1, installer.Checks);
			// A new manager on the same settings folder reads "beta", so the channel was stored.
			Assert.Equal("beta", new UpdateManager(installer, DeviceSettingsIn("channel"), info).Channel);
			manager.Channel = "nightly";
			// The choice list does not contain "nightly", so no index matches and the view model
			// gives -1.
			Assert.Equal(-1, new UpdateChannelViewModel(manager).SelectedItemIndex);
		}

		/// <summary>
		/// MainLauncher marks this as the activity the endpoint test expects the restart to open.
		/// </summary>
		[Activity(Label = "Launcher", MainLauncher = true)]
		public sealed class LauncherActivity : Activity
		{
		}

		/// <summary>
		/// Its tools follow the built-in ones in the list, and Runs counts how many times Clear
		/// cache executes.
		/// </summary>
		sealed class ExtraToolProvider : DevelopmentToolViewModelProvider
		{
			public int Runs;

			protected override IEnumerable<DevelopmentToolViewModel> CreateToolsCore() => new[] { new ClearCacheTool(this) };

			sealed class ClearCacheTool : ActionDevelopmentToolViewModel
			{
				readonly ExtraToolProvider m_provider;

				public ClearCacheTool(ExtraToolProvider provider)
					: base("Clear cache")
				{
					m_provider = provider;
				}

				public override void Execute() => m_provider.Runs++;
			}
		}
	}
}
