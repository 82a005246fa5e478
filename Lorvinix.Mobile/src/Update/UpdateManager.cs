/*
 * Checks for app updates every five minutes as a RepeatingJob. Each pass first asks the installer
 * whether the platform can install updates at all, and stops the job if it cannot. Otherwise it
 * fetches the current channel through UpdateServiceClient and keeps the entries that are newer
 * than the running app version and that the installer accepts. It then raises UpdateAvailable with
 * the highest of those versions. The channel name is cached in a field and saved in device
 * settings, falling back to "stable". Web service errors are logged, that pass ends, and the job
 * keeps running.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Libronix.Utility;
using Libronix.Utility.Logging;

namespace Lorvinix.Mobile.Update
{
	public sealed class UpdateManager : RepeatingJob
	{
		static readonly Logger Log = LogManager.GetLogger(typeof(UpdateManager).Name);

		public event EventHandler<EntryDto> UpdateAvailable;

		const string UpdateManagerChannelKey = "UpdateManagerChannel";

		readonly object m_channelLockObject = new object();

		readonly UpdateInstaller m_installer;
		readonly DeviceSettings m_deviceSettings;
		readonly ApplicationInfo m_appInfo;

		readonly UpdateServiceClient m_serviceClient;

		string m_channel;

		public UpdateManager(UpdateInstaller installer, DeviceSettings deviceSettings, ApplicationInfo appInfo)
			: base(TimeSpan.FromMinutes(5.0))
		{
			m_installer = installer;
			m_deviceSettings = deviceSettings;
			m_appInfo = appInfo;

			m_serviceClient = new UpdateServiceClient("https://downloads.vendor.example/Mobile/" + appInfo.ApplicationName + "/{channel}/channel.json");
		}

		/// <summary>
		/// Stop followed by Start cancels the pending wait and begins a new loop, so a check runs
		/// at once.
		/// </summary>
		public async Task UpdateSoon()
		{
			await Stop().ConfigureAwait(false);
			await Start().ConfigureAwait(false);
		}

		public string Channel
		{
			get
			{
				lock (m_channelLockObject)
				{
					// Until the setter runs, the stored setting is read on every call, and it
					// defaults to "stable".
					return m_channel ?? m_deviceSettings.GetStringValue(UpdateManagerChannelKey, "stable");
				}
			}
			set
			{
				lock (m_channelLockObject)
				{
					m_channel = value;

					m_deviceSettings.SetStringValue(UpdateManagerChannelKey, m_channel);
				}
			}
		}

		public async Task InstallUpdate(EntryDto entry)
		{
			Log.Info("Installing update: {0}", entry.Version);

			await m_installer.InstallUpdate(entry).ConfigureAwait(false);
		}

		protected override async Task Run(System.Threading.CancellationToken token)
		{
			Log.Info("Checking if platform can install updates.");

			if (!(await m_installer.CanInstallUpdates().ConfigureAwait(false)))
			{
				Log.Info("Platform says it cannot install updates, stopping updates.");

				await Stop().ConfigureAwait(false);
				return;
			}

			var channelName = Channel;

			Log.Info("Checking for update on channel {0}.", channelName);

			ChannelDto channel = null;

			try
			{
				channel = await m_serviceClient.GetChannel(channelName).ConfigureAwait(false);
			}
			catch (Libronix.Utility.Net.WebServiceException ex)
			{
				Log.Warn("Error getting channel info: {0}", ex);
			}

			if (channel != null)
			{
				var updateEntries = AvailableUpdateEntries(channel);

				if (updateEntries.Any())
				{
					Log.Info("Updates available");

					if (UpdateAvailable != null)
					{
						// Sorting with CompareVersions picks the numerically highest version, so
						// "1.10" beats "1.9", which a plain string sort would not do.
						var latestEntry = updateEntries.OrderByDescending(x => x.Version, Comparer<string>.Create(CompareVersions)).First();

						UpdateAvailable?.Invoke(this, latestEntry);
					}
				}
				else
				{
					Log.Info("No updates available");
				}
			}
		}

		ReadOnlyCollection<EntryDto> AvailableUpdateEntries(ChannelDto channel)
		{
			return ListUtility.EmptyIfNull(channel.Entries).Where(HasUpdate).ToReadOnlyCollection();
		}

		bool HasUpdate(EntryDto entry)
		{
			var versionUpdated = CompareVersions(entry.Version, m_appInfo.ApplicationVersion) > 0;

			var canInstallUpdate = m_installer.CanInstallUpdate(entry);

			return versionUpdated && canInstallUpdate;
		}

		/// <summary>
		/// A version that cannot be parsed sorts below any version that can and equals another
		/// unparsable one, and Version.CompareTo ranks a null second argument lowest.
		/// </summary>
		static int CompareVersions(string versionString1, string versionString2)
		{
			Version version1;
			Version.TryParse(versionString1, out version1);

			Version version2;
			Version.TryParse(versionString2, out version2);

			if (version1 == null)
				return version2 == null ? 0 : -1;

			return version1.CompareTo(version2);
		}
	}
}
