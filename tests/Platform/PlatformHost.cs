using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Chance.MvvmCross.Plugins.UserInteraction;
using Libronix.Utility.Data;
using Lorvinix.Mobile;
using Lorvinix.Mobile.Update;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Tests.Platform
{
	/// <summary>
	/// Files go to a temporary HOME ($HOME/Documents is the app's support folder); each test begins
	/// with a fresh Mvx container and device, installed from the store so no update check goes out.
	/// </summary>
	static class PlatformHost
	{
		public static readonly string Documents = CreateHome();

		// Explicit, so HOME is set before any member is used.
		static PlatformHost()
		{
		}

		public static TestHost Begin()
		{
			Device.Reset();
			Device.InstallerPackageName = "com.android.vending";
			Device.PlayServicesStatus = 0;
			return TestHost.Reset();
		}

		public static IConnectorProviderFactory UserFiles(string folder) => new LocalUserDataConnectorProviderFactory().WithSubpath(folder);

		public static DeviceSettings DeviceSettingsIn(string folder) => new DeviceSettings(new LocalDeviceDataConnectorProviderFactory().WithSubpath(folder));

		public static EntryDto Entry(string version, params AssetDto[] assets) => new EntryDto { Version = version, Assets = Array.AsReadOnly(assets) };

		public static AssetDto Asset(string url, string type = "apk", string platform = "android") => new AssetDto { Url = url == null ? null : new Uri(url), Type = type, Platform = platform };

		public static async Task WaitFor(Func<bool> condition)
		{
			await TestHost.WaitUntil(() => Device.Invoke(condition));
		}

		static string CreateHome()
		{
			var home = Path.Combine(Path.GetTempPath(), "platform-tests-" + Guid.NewGuid().ToString("N"));
			var documents = Directory.CreateDirectory(Path.Combine(home, "Documents")).FullName;
			Environment.SetEnvironmentVariable("HOME", home);
			AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
			{
				try
				{
					Directory.Delete(home, true);
				}
				catch (IOException)
				{
				}
			};
			return documents;
		}
	}

	sealed class TestApp : AppModelBase
	{
		public readonly List<string> Events = new List<string>();

		public TestApp()
		{
			ApplicationActivated += (sender, e) => Events.Add(e.Value ? "new session" : "activated");
			ApplicationDeactivated += (sender, e) => Events.Add("deactivated");
		}

		protected override UserDataConnectorProviderFactory CreateUserDataConnectorProviderFactory() => new LocalUserDataConnectorProviderFactory();

		public void Finish() => FinishInitialization();

		public Task StartUpdates() => StartUpdateManager();
	}

	/// <summary>
	/// Records each alert or question; all are answered by <see cref="Answer"/>.
	/// </summary>
	sealed class FakeUserInteraction : IUserInteraction
	{
		public readonly List<string> Shown = new List<string>();
		public TaskCompletionSource<bool> Answer = new TaskCompletionSource<bool>();

		public Task AlertAsync(string message, string title = "", string okButton = "OK") => Show(message);

		public Task<bool> ConfirmAsync(string message, string title = "", string okButton = "OK", string cancelButton = "Cancel") => Show(title + ": " + message + " [" + okButton + "/" + cancelButton + "]");

		Task<bool> Show(string text)
		{
			lock (Shown)
				Shown.Add(text);
			return Answer.Task;
		}
	}

	/// <summary>
	/// An installer that counts the update manager's checks and never lets one reach the network.
	/// </summary>
	sealed class CountingInstaller : UpdateInstaller
	{
		public int Checks;

		public override string Platform => "test";

		public override Task<bool> CanInstallUpdates()
		{
			Interlocked.Increment(ref Checks);
			return Task.FromResult(false);
		}

		protected override bool CanInstallUpdateCore(EntryDto entry) => true;

		protected override Task InstallUpdateCore(EntryDto entry) => Task.CompletedTask;
	}
}
