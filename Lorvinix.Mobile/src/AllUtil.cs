using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Libronix.Utility;
using Libronix.Utility.Data;
using Libronix.Utility.Json;
using Libronix.Utility.Logging;
using Libronix.Utility.Net;
using Libronix.Utility.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using Lorvinix.Mobile.Lifecycle;

#region DebugUtility

namespace Lorvinix.Mobile
{
	public static class DebugUtility
	{
		private static Func<KeyValuePair<string, string>, string> s_formatDictionaryEntryForDebugString = x => StringUtility.FormatInvariant("{0}={1}", x.Key, x.Value);

		public static string ToDebugString(this IDictionary<string, string> dictionary)
		{
			// A null dictionary gives an empty string. Entries are written as "a=1, b=2" in the
			// dictionary's enumeration order.
			return EnumerableUtility.EmptyIfNull(dictionary).Select(s_formatDictionaryEntryForDebugString).Join(", ");
		}
	}
}

#endregion DebugUtility

#region DelayedTaskCaller

namespace Lorvinix.Mobile
{
	public sealed class DelayedTaskCaller
	{
		private CancellationTokenSource m_cancellationTokenSource;
		private readonly Action m_fn;
		private readonly TaskScheduler m_scheduler;
		private readonly int m_intervalMilliseconds;
		private readonly object m_lock;

		public DelayedTaskCaller(TimeSpan tsInterval, Action fn, TaskScheduler scheduler)
		{
			if (fn == null)
			{
				throw new ArgumentNullException("fn");
			}

			m_lock = new object();
			// The interval is cut to whole milliseconds and must fit in an int for Task.Delay.
			m_intervalMilliseconds = (int)tsInterval.TotalMilliseconds;
			m_fn = fn;
			m_scheduler = scheduler;
		}

		public bool IsPending
		{
			get
			{
				// Read without the lock, so the result can be stale by the time the caller acts on
				// it.
				return m_cancellationTokenSource != null;
			}
		}

		public void CallNow()
		{
			// A pending delayed call is cancelled first, so fn runs only once for this request.
			Cancel();
			m_fn();
		}

		public void CallNowIfPending()
		{
			bool shouldCall;
			lock (m_lock)
			{
				// Clearing the token here means a concurrent or later call does not run fn a
				// second time for the same request.
				shouldCall = m_cancellationTokenSource != null;
				if (shouldCall)
				{
					// Clear the token without cancelling it (so CallSoon can take a new one and run concurrently with m_fn)
					m_cancellationTokenSource = null;
				}
			}

			if (shouldCall)
			{
				m_fn();
			}
		}

		public void CallSoon()
		{
			lock (m_lock)
			{
				if (m_cancellationTokenSource != null)
				{
					m_cancellationTokenSource.Cancel();
				}

				m_cancellationTokenSource = new CancellationTokenSource();
				// Each call cancels the previous delay and starts a new one, so a burst of calls
				// runs fn once, after the last call. With a 500 ms interval and calls at 0 ms and
				// 300 ms, fn runs once, near 800 ms.
				Task.Delay(m_intervalMilliseconds, m_cancellationTokenSource.Token)
					.ContinueWith(
						(task, state) => {
							try
							{
								// The continuation goes through CallNowIfPending, so a Cancel or
								// CallNow that came after the delay ended but before this point
								// stops fn from running.
								CallNowIfPending();
							}
							catch (Exception e)
							{
								LogManager.GetLogger(typeof(DelayedTaskCaller).Name).Error("Exception in task: {0}", e);
								// The exception is logged and then rethrown into the continuation
								// task, so it surfaces from that task and not from CallSoon.
								throw;
							}
						},
						null,
						CancellationToken.None,
						TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously,
						m_scheduler);
			}
		}

		public void Cancel()
		{
			lock (m_lock)
			{
				if (m_cancellationTokenSource != null)
				{
					m_cancellationTokenSource.Cancel();
					m_cancellationTokenSource = null;
				}
			}
		}
	}
}

#endregion DelayedTaskCaller

#region LimitedInactivityRepeatingJob

namespace Lorvinix.Mobile
{
    /// <summary>
    /// Repeating job that doesn't run if on a small screen device and the application is deactivated for at least the specified delay.
    /// </summary>
    public abstract class LimitedInactivityRepeatingJob : RepeatingJob
    {
        /// <summary>
        /// Amount of time after deactivation that should elapse before the job is no longer run.
        /// </summary>
        private readonly TimeSpan m_delay;

        /// <summary>
        /// Time at which the application was deactivated, nullable.
        /// </summary>
        private DateTime? m_deactivatedTime = null;

        /// <summary>
        /// Runs once every <paramref name="delay"/> interval, unless the application was deactivated longer than <paramref name="delay"/>.
        /// </summary>
        /// <param name="delay">Amount of time to wait between runs, and amount of time after deactivation that should elapse before the job is no longer run.</param>
        /// <param name="applicationLifecycle">Used to subscribe to deactivation events.</param>
        protected LimitedInactivityRepeatingJob(TimeSpan delay, IApplicationLifecycle applicationLifecycle)
            : base(delay)
        {
            m_delay = delay;
            if (!applicationLifecycle.IsActive)
            {
                // If the job is created while the app is already inactive, the clock starts now
                // instead of waiting for a deactivation event.
                m_deactivatedTime = DateTime.UtcNow;
            }
            applicationLifecycle.ApplicationDeactivated += (sender, args) => m_deactivatedTime = DateTime.UtcNow;
            applicationLifecycle.ApplicationActivated += (sender, args) => m_deactivatedTime = null;
        }

        /// <summary>
        /// Runs job with time delay only if app was inactive for less than delay amount of time when active.
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        protected sealed async override Task Run(CancellationToken token)
        {
            // With a delay of 5 minutes, the job still runs 3 minutes after deactivation and is
            // skipped from 5 minutes on. It runs again as soon as the app is activated.
            if (m_deactivatedTime == null || DateTime.UtcNow - m_deactivatedTime.Value < m_delay)
            {
                await RunCore(token);
            }
        }

        /// <summary>
        /// Runs task with set time delay.
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Task.</returns>
        protected abstract Task RunCore(CancellationToken token);
    }
}

#endregion LimitedInactivityRepeatingJob

#region SimpleLoggerCore

namespace Lorvinix.Mobile
{
	public abstract class SimpleLoggerCore : LoggerCore
	{
		public enum LogLevel
		{
			Debug = 0,
			Info = 1,
			Warn = 2,
			Error = 3,
			Fatal = 4,
			/// <summary>
			/// The levels are ordered so that "m_level &lt;= level" enables a level. Off is
			/// Int32.MaxValue, so it disables every level.
			/// </summary>
			Off = Int32.MaxValue
		}

		private readonly string m_name;
		private readonly LogLevel m_level;

		protected SimpleLoggerCore(string name, LogLevel level = LogLevel.Debug)
		{
			m_name = name;
			m_level = level;
		}

		protected override bool IsDebugEnabledCore
		{
			get
			{
				return m_level <= LogLevel.Debug;
			}
		}

		protected override bool IsInfoEnabledCore
		{
			get
			{
				return m_level <= LogLevel.Info;
			}
		}

		protected override bool IsWarnEnabledCore
		{
			get
			{
				return m_level <= LogLevel.Warn;
			}
		}

		protected override bool IsErrorEnabledCore
		{
			get
			{
				return m_level <= LogLevel.Error;
			}
		}

		protected override bool IsFatalEnabledCore
		{
			get
			{
				return m_level <= LogLevel.Fatal;
			}
		}

		protected override void DebugCore(string message, object[] args)
		{
			LogMessage(LogLevel.Debug, message, args);
		}

		protected override void InfoCore(string message, object[] args)
		{
			LogMessage(LogLevel.Info, message, args);
		}

		protected override void WarnCore(string message, object[] args)
		{
			LogMessage(LogLevel.Warn, message, args);
		}

		protected override void ErrorCore(string message, object[] args)
		{
			LogMessage(LogLevel.Error, message, args);
		}

		protected override void FatalCore(string message, object[] args)
		{
			LogMessage(LogLevel.Fatal, message, args);
		}

		protected abstract void LogMessage(LogLevel level, string message, object[] args);

		protected string FormatMessage(LogLevel level, string message, object[] args)
		{
			// The level name is left-aligned and padded to five characters, for example "[Info ]
			// Sync: started".
			return String.Format("[{0,-5}] {1}: {2}", level, m_name, FormatMessage(message, args));
		}

		protected string FormatMessage(string message, object[] args)
		{
			// With no args the message is not passed through String.Format, so braces in it are
			// kept as they are and cannot raise a FormatException.
			return EnumerableUtility.IsNullOrEmpty(args) ? message : String.Format(message, args);
		}
	}
}

#endregion SimpleLoggerCore

#region ConnectorProviderFactories

namespace Lorvinix.Mobile
{
	public abstract class UserDataConnectorProviderFactory : DataConnectorProviderFactory
	{
		protected UserDataConnectorProviderFactory()
			: base()
		{
		}
	}

	public abstract class DeviceDataConnectorProviderFactory : DataConnectorProviderFactory
	{
		protected DeviceDataConnectorProviderFactory()
			: base()
		{
		}
	}

	public class LocalDeviceDataConnectorProviderFactory : DeviceDataConnectorProviderFactory
	{
		public LocalDeviceDataConnectorProviderFactory()
			: base()
		{
		}

		protected override IConnectorProviderFactory CreateConnectorProviderFactory()
		{
			return ConnectorProviderFactory.CreateLocalStorageDatabaseFactory("Device");
		}
	}
}

#endregion ConnectorProviderFactories

#region KeyValueSettings

namespace Lorvinix.Mobile
{
	public class KeyValueSettings : IDisposable
	{
		private const int c_schemaVersion = 2;
		private const string c_trueStringKey = "true";
		private const string c_falseStringKey = "false";

		private IConnectorProvider m_database;
		private readonly string m_name;

		/// <summary>
		/// EventHandler that is raised when any of the settings are changed. The event arg provides the key modified.
		/// </summary>
		public event EventHandler<GenericEventArgs<string>> ValueChanged;

		public KeyValueSettings(IConnectorProviderFactory connectorProviderFactory, string name)
		{
			m_name = name;
			m_database = connectorProviderFactory.GetProviderForPath(
				StringUtility.FormatInvariant("{0}.db", m_name),
				SQLiteUtility.CreateDefaultConnection,
				ValidateDatabase,
				CreateDatabase,
				SQLiteUtility.IsDatabaseCorrupt
				);
		}

		public readonly EventInfo<KeyValueSettings, EventHandler<GenericEventArgs<string>>> ValueChangedEventInfo = new EventInfo<KeyValueSettings, EventHandler<GenericEventArgs<string>>>(
			(s, e) => s.ValueChanged += e,
			(s, e) => s.ValueChanged -= e);

		/// <summary>
		/// Gets the string value for the given key.
		/// </summary>
		/// <param name="key">The key associated with the value.</param>
		/// <param name="defaultValue">The default value to return if key doesn't exist, or null if not given.</param>
		/// <returns>The value associated with the given key.</returns>
		public string GetStringValue(string key, string defaultValue = null)
		{
			using (var connection = this.m_database.CreateConnector())
			{
				using (connection.OpenConnection())
				{
					return connection.ExecuteScalar<string>(
						"select value from Settings where Name = @Key;",
						"Key", key) ?? defaultValue;
				}
			}
		}

		/// <summary>
		/// Sets the string value for the given key.
		/// </summary>
		/// <param name="key">The key associated with the value.</param>
		/// <param name="value">The value to set.</param>
		public void SetStringValue(string key, string value)
		{
			using (var connection = this.m_database.CreateConnector())
			{
				using (connection.OpenConnection())
				using (connection.BeginTransaction())
				{
					// With .Net framework as of now, we have to
					// delete then insert, as UPDATE is not returning
					// proper number of rows updated count.
					connection.ExecuteNonQuery(
						"delete from Settings where Name = @Key;",
						"Key", key);

					connection.ExecuteNonQuery(
						"insert into Settings (Name, Value) values (@Key, @Value)",
						"Key", key, "Value", value);

					connection.CommitTransaction();
				}
			}

			// Listeners are told after the commit, so a handler that reads the key sees the new
			// value.
			RaiseValueChanged(key);
		}

		public bool GetBoolValue(string key, bool defaultValue = false)
		{
			// Only the exact stored text "true" reads as true. Any other stored text, such as
			// "True" or "1", reads as false. The default is used only when the key is absent or
			// stored as null.
			return this.GetStringValue(key, defaultValue ? c_trueStringKey : c_falseStringKey) == c_trueStringKey;
		}

		public void SetBoolValue(string key, bool value)
		{
			this.SetStringValue(key, value ? c_trueStringKey : c_falseStringKey);
		}

		public int? GetIntValue(string key, int? defaultValue = null)
		{
			var stringValue = GetStringValue(key);
			int value;
			// Parsing uses the invariant culture to match SetIntValue. Text that does not parse as
			// an int returns the default rather than throwing.
			if (stringValue == null || !Int32.TryParse(stringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return defaultValue;
			}
			return value;
		}

		public void SetIntValue(string key, int? value)
		{
			this.SetStringValue(key, value == null ? null : value.Value.ToString(CultureInfo.InvariantCulture));
		}

		public T GetValue<T>(string key, T defaultValue = default(T))
		{
			var stringValue = GetStringValue(key);
			// Extra JSON properties are ignored, so values stored by a type that has since dropped
			// members still load.
			return (stringValue != null)
				? stringValue.FromJson<T>(new JsonInputSettings { IgnoresExtraProperties = true })
				: defaultValue;
		}

		public void SetValue<T>(string key, T value)
		{
			this.SetStringValue(key, (value == null) ? null : value.ToJson());
		}

		public void DeleteValue(string key)
		{
			using (var connection = this.m_database.CreateConnector())
			{
				using (connection.OpenConnection())
				using (connection.BeginTransaction())
				{
					connection.ExecuteNonQuery(
						"delete from Settings where Name = @Key;",
						"Key", key);

					connection.CommitTransaction();
				}
			}

			RaiseValueChanged(key);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposableUtility.Dispose(ref m_database);
			}
		}

		protected void RaiseValueChanged(string key)
		{
			EventHandlerUtility.Raise(ValueChanged, this, key);
		}


		private void CreateDatabase(IConnector connector)
		{
			using (connector.OpenConnection())
			{
				connector.ExecuteNonQuery(@"create table Settings (Name text primary key, Value text)");
				// New databases are stamped with the current schema version so ValidateDatabase
				// needs no upgrade on the next open.
				connector.ExecuteNonQuery(@"create table Info (Version int not null); insert into Info (Version) values (@Version);",
					"Version", c_schemaVersion);
			}
		}

		private bool ValidateDatabase(IConnector connector)
		{
			return LocalFileDatabaseUtility.UpgradeDatabase(
				connector,
				c_schemaVersion,
				GetSchemaVersion,
				UpgradeDatabase);
		}

		private int GetSchemaVersion(IConnector connector)
		{
			int? version = null;

			try
			{
				version = connector.ExecuteScalar<int?>("select Version from Info");
			}
			catch (DbException)
			{
				// Ignore errors reading version from Info
			}

			if (version == null)
			{
				try
				{
					var hasSettings = connector.ExecuteScalar<long?>(
						"select 1 from sqlite_master WHERE type = 'table' and name = @Name",
						"Name", m_name);

					// A version-1 database is recognised by a table named after this settings
					// instance and no readable Info table. If neither is found the version is 0,
					// which the upgrade helper treats as "no usable schema".
					if (hasSettings == 1)
					{
						version = 1;
					}
				}
				catch (DbException)
				{
					// Ignore errors reading version from sqlite_master
				}
			}

			return version ?? 0;
		}

		private bool UpgradeDatabase(IConnector connector, int currentSchemaVersion)
		{
			if (currentSchemaVersion == 1)
			{
				var tableName = this.m_name;

				// The old table may itself be named Settings, compared without regard to case. It
				// is renamed first so the new Settings table can be created without a name clash.
				// Its rows are then copied from Settings_temp.
				if (StringUtility.Compare(this.m_name, "Settings", true, CultureInfo.InvariantCulture) == 0)
				{
					connector.ExecuteNonQuery(
						StringUtility.FormatInvariant("alter table {0} rename to Settings_temp", this.m_name));
					tableName = "Settings_temp";
				}

				connector.ExecuteNonQuery(@"create table Settings (Name text primary key, Value text)");
				// Only Name and Value are copied. The old table stays in the file next to the new
				// one.
				connector.ExecuteNonQuery(StringUtility.FormatInvariant("insert into Settings select Name, Value from {0}", tableName));

				connector.ExecuteNonQuery(@"create table Info (Version int not null); insert into Info (Version) values (@Version);",
					"Version", c_schemaVersion);
				return true;
			}

			// Only version 1 can be upgraded here. Any other version reports failure to the
			// upgrade helper.
			return false;
		}
	}
}

#endregion KeyValueSettings

#region ICommandUtility

namespace Lorvinix.Mobile
{
	public static class ICommandUtility
	{
		/// <summary>
		/// Execute is called only when CanExecute allows it for the same parameter. The result says
		/// whether it ran.
		/// </summary>
		public static bool TryExecute(this ICommand command, object parameter = null)
		{
			if (command.CanExecute(parameter))
			{
				command.Execute(parameter);
				return true;
			}
			else
				return false;
		}
	}
}

#endregion ICommandUtility

#region MobileConnectorProviderFactory

namespace Lorvinix.Mobile
{
	public abstract class DataConnectorProviderFactory : IConnectorProviderFactory
	{
		/// <summary>
		/// Store the created base connector provider factory so that all providers are created in the same "scope."
		/// </summary>
		private readonly Lazy<IConnectorProviderFactory> m_connectoryProviderFactory;
		private static readonly Logger Log = LogManager.GetLogger(typeof(DataConnectorProviderFactory).Name);

		protected abstract IConnectorProviderFactory CreateConnectorProviderFactory();

		protected DataConnectorProviderFactory()
		{
			// The base factory is created on first use and then reused, so every provider from
			// this instance shares the same base path.
			m_connectoryProviderFactory = new Lazy<IConnectorProviderFactory>(CreateConnectorProviderFactory);
		}

		public string BasePath
		{
			get { return m_connectoryProviderFactory.Value.BasePath; }
		}

		public IConnectorProvider GetProviderForPath(string relativePath, Func<string, IDbConnection> createConnection, Func<IConnector, bool> validateDatabase, Action<IConnector> createDatabase, Func<string, bool> isDatabaseCorrupt)
		{
			var retry = false;

			// At most two attempts are made. The second one runs against a fresh file after the
			// unupgradable database has been moved aside, and a second version failure is
			// rethrown.
			for (;;)
			{
				try
				{
					return GetProviderForPathCore(
						relativePath,
						createConnection,
						validateDatabase,
						createDatabase,
						isDatabaseCorrupt);
				}
				catch (DatabaseVersionException databaseVersionException)
				{
					if (retry)
					{
						// We have retried once, and if we are here a second time something wrong has happened. Don't retry again.
						throw;
					}

					// Otherwise we have not retried yet, log the error and carry on
					Log.Error("Failed to upgrade database. Moving it.\n{0}", databaseVersionException);

					// Try to move file so it doesn't fail again next time
					retry = true;
					var currentFilePath = Path.Combine(ConnectorProviderFactory.ApplicationSupportPath, this.BasePath, relativePath);
					// Colons in the ISO 8601 timestamp are replaced because they are not allowed
					// in file names. The moved file keeps its contents for later inspection.
					var pastFilePath = currentFilePath + "-" + DateTimeUtility.ToIso8601(DateTime.UtcNow).Replace(':', '_') + ".notupgraded";
					Lorvinix.Mobile.IO.File.Move(currentFilePath, pastFilePath);
				}
			}
		}

		protected virtual IConnectorProvider GetProviderForPathCore(string relativePath, Func<string, IDbConnection> createConnection, Func<IConnector, bool> validateDatabase, Action<IConnector> createDatabase, Func<string, bool> isDatabaseCorrupt)
		{
			return m_connectoryProviderFactory.Value.GetProviderForPath(relativePath, createConnection, validateDatabase, createDatabase, isDatabaseCorrupt);
		}
	}
}

#endregion MobileConnectorProviderFactory

#region NotificationTokenInfo

namespace Lorvinix.Mobile
{
	/// <summary>
	/// Represents the information we need to keep track of the push notification token value (i.e. registration).
	/// </summary>
	public sealed class NotificationTokenInfo
	{
		public string Token { get; set; }

		public string RegisteredAppVersion { get; set; }

		/// <summary>
		/// Shared instance with a null Token and a null RegisteredAppVersion. It is mutable, so
		/// setting its properties changes it for every user.
		/// </summary>
		public static readonly NotificationTokenInfo Empty = new NotificationTokenInfo();
	}
}

#endregion NotificationTokenInfo

#region ServiceEndpoint

namespace Lorvinix.Mobile
{
	public sealed class ServiceEndpointProvider : IServiceEndpointProvider
	{
		public ServiceEndpointProvider()
			: base()
		{
		}

		public Uri GetUri(string endpointName, string relativePath)
		{
			return ServiceEndpointUtility.GetConfigurationUri(endpointName, relativePath);
		}
	}

	public static class ServiceEndpointUtility
	{
		/// <summary>
		/// Secure HTTPS version of the specified endpoint.
		/// </summary>
		/// <remarks>
		/// In release builds this MUST be defined.
		/// This must be tested and verified as always working.
		/// </remarks>
		public const string EndpointKindSecure = "Secure";

		/// <summary>
		/// Internal production HTTP version of the specified endpoint.
		/// </summary>
		/// <remarks>
		/// In release builds this must NOT be defined or must be identical to <see cref="EndpointKindSecure"/>.
		/// Defining different endpoints in different configurations is allowed. 
		/// Only defining in some configurations is not allowed. 
		/// Failure to currently define in debug configurations is legacy reasons.
		/// </remarks>
		public const string EndpointKindInternal = "Internal";

		/// <summary>
		/// Secure HTTPS version of a Beta service.
		/// </summary>
		/// <remarks>
		/// In release builds this must NOT be defined or must be identical to <see cref="EndpointKindSecure"/>.
		/// Defining different endpoints in different configurations is allowed. 
		/// Only defining in some configurations is not allowed. 
		/// Failure to currently define in debug configurations is legacy reasons.
		/// </remarks>
		public const string EndpointKindBeta = "Beta";

		/// <summary>
		/// Secure HTTPS version of a Test service.
		/// </summary>
		/// <remarks>
		/// In release builds this must NOT be defined or must be identical to <see cref="EndpointKindSecure"/>.
		/// Defining different endpoints in different configurations is allowed. 
		/// Only defining in some configurations is not allowed. 
		/// Failure to currently define in debug configurations is legacy reasons.
		/// </remarks>
		public const string EndpointKindTest = "Test";

		/// <summary>
		/// Debug service endpoint options.
		/// </summary>
		/// <remarks>
		/// These serve as fake endpoints for different agent types that are handled by the client itself.
		/// </remarks>
		public const string EndpointKindDebug = "Debug";

		/// <summary>
		/// The list of currently supported endpoint kinds
		/// </summary>
		public static readonly string[] SupportedEndpointKinds = new string[]
		{
			EndpointKindSecure, EndpointKindInternal, EndpointKindBeta, EndpointKindTest, EndpointKindDebug
		};

		private static IServiceEndpointKindProvider s_serviceEndpointKindProvider;
		public static IServiceEndpointKindProvider ServiceEndpointKindProvider
		{ 
			get
			{
				return s_serviceEndpointKindProvider;
			}

			private set
			{
				// A provider can be registered only once for the life of the process. A second
				// registration throws, even if it passes the same provider.
				if (s_serviceEndpointKindProvider != null)
					throw new InvalidOperationException("ServiceEndpointKindProvider can only be registered once.");

				s_serviceEndpointKindProvider = value;
			}
		}

		private static readonly Logger Log = LogManager.GetLogger(typeof(ServiceEndpointUtility).Name);

		public static void RegisterServiceEndpointKindProvider(IServiceEndpointKindProvider serviceEndpointKindProvider)
		{
			ServiceEndpointKindProvider = serviceEndpointKindProvider;
		}

		/// <summary>
		/// Checks for service endpoint overrides and returns the appropriate string.
		/// </summary>
		public static string GetPrefix()
		{
			// RegisterServiceEndpointKindProvider must have been called before any endpoint is
			// looked up.
			Verify.IsNotNull(ServiceEndpointKindProvider);

			var serviceEndpointOverride = ServiceEndpointKindProvider.GetKind();
			// An unknown kind falls back to Secure with a warning. A null kind also falls back to
			// Secure, but without a warning.
			if (SupportedEndpointKinds.Contains(serviceEndpointOverride))
				return serviceEndpointOverride;

			// unknown, default to secure
			if (serviceEndpointOverride != null)
				Log.Warn("Requested unknown service endpoint kind override {0}, returning {1}",
					serviceEndpointOverride, EndpointKindSecure);

			return EndpointKindSecure;
		}

		public static Uri GetConfigurationUri(string keyNameFollowingPrefix)
		{
			if (keyNameFollowingPrefix == null)
			{
				throw new ArgumentNullException("keyNameFollowingPrefix");
			}
			// The configuration key is the prefix joined to the name, so "UserService" under the
			// Secure kind reads the key "SecureUserService".
			return ConfigurationUtility.GetUri(GetPrefix() + keyNameFollowingPrefix);
		}


		/// <summary>
		/// Get a relative endpoint for the specified endpoint key.
		/// </summary>
		/// <param name="keyNameFollowingPrefix">the key to grab a base URL for (i.e. 'UserService')</param>
		/// <param name="relativePath">a relative path that will be combined on the endpoint (i.e. api/v3/user/register)</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">If given a null key</exception>
		public static Uri GetConfigurationUri(string keyNameFollowingPrefix, string relativePath)
		{
			var uri = GetConfigurationUri(keyNameFollowingPrefix);

			if (String.IsNullOrEmpty(relativePath))
			{
				return uri;
			}

			// A leading slash is rejected so that the path is always appended to the base and
			// never replaces its path.
			if (relativePath[0] == '/')
			{
				throw new ArgumentException("relativePath must not start with a slash.", "relativePath");
			}

			if (uri.AbsoluteUri.EndsWith("/", StringComparison.Ordinal))
			{
				return new Uri(uri.AbsoluteUri + relativePath);
			}

			return new Uri(uri.AbsoluteUri + "/" + relativePath);
		}
	}
}

#endregion ServiceEndpoint

#region DeviceSettings

namespace Lorvinix.Mobile
{
	public sealed class DeviceSettings : KeyValueSettings
	{
		// This key is a remnant from when we had multiple consumer info keys.
		// We left it here to handle migration without having to worry about prefixes.
		public const string KeyServiceEndpointKind = "ServiceEndpointKind";

		public DeviceSettings(IConnectorProviderFactory connectorProviderFactory)
			: base(connectorProviderFactory, "DeviceSettings")
		{
		}
	}
}

#endregion DeviceSettings

#region LocalUserDataConnectorProviderFactory

namespace Lorvinix.Mobile
{
	public class LocalUserDataConnectorProviderFactory : UserDataConnectorProviderFactory
	{
		public LocalUserDataConnectorProviderFactory()
			: base()
		{
		}

		protected override IConnectorProviderFactory CreateConnectorProviderFactory()
		{
			return ConnectorProviderFactory.CreateLocalStorageDatabaseFactory("User");
		}
	}
}

#endregion LocalUserDataConnectorProviderFactory

#region UserSettings

namespace Lorvinix.Mobile
{
	public sealed class UserSettings : KeyValueSettings
	{
		public UserSettings(IConnectorProviderFactory connectorProviderFactory)
			: base(connectorProviderFactory, "UserSettings")
		{
		}
	}
}

#endregion UserSettings

#region CookieContainerUtility

namespace Lorvinix.Mobile
{
	/// <summary>
	/// Cookie Convenience methods
	/// </summary>
	internal static class CookieContainerUtility
	{
		/// <summary>
		/// Add a cookie to the container. Not all fields are used, and as of this writing, the secure property is ignored.
		/// </summary>
		/// <param name="container"></param>
		/// <param name="cookie"></param>
		/// <exception cref="ArgumentException">The cookie has no domain associated with it.</exception>
		public static void Add(this CookieContainer container, Cookie cookie)
		{
			// Create a URI from the container properties
			var domain = cookie.Domain;

			if (String.IsNullOrEmpty(domain))
			{
				throw new ArgumentException("cookie");
			}

			// A leading dot marks a domain cookie, but a URI host cannot start with one, so it is
			// removed before building the URI.
			if (domain.StartsWithOrdinal("."))
			{
				domain = domain.Substring(1);
			}

			// Only the scheme, domain and path go into the URI. Container.Add applies the cookie's
			// own remaining fields.
			var protocol = cookie.Secure ? "https" : "http";
			var path = cookie.Path ?? String.Empty;

			var uri = new Uri(String.Format("{0}://{1}{2}", protocol, domain, path));

			container.Add(uri, cookie);
		}
	}
}

#endregion CookieContainerUtility

#region LorvinixWebRequestUtility

namespace Lorvinix.Mobile.Json
{
	/// <summary>
	/// Bridges typed getter and setter delegates to Json.NET's untyped IValueProvider. A target or
	/// value of the wrong type throws InvalidCastException.
	/// </summary>
	public class CustomValueProvider<TTarget, TValue> : IValueProvider
	{
		private readonly Func<TTarget, TValue> m_getter;
		private readonly Action<TTarget, TValue> m_setter;

		public CustomValueProvider(Func<TTarget, TValue> getter, Action<TTarget, TValue> setter)
		{
			m_getter = getter;
			m_setter = setter;
		}

		public void SetValue(object target, object value)
		{
			m_setter((TTarget)target, (TValue)value);
		}

		public object GetValue(object target)
		{
			return m_getter((TTarget)target);
		}
	}
}

#endregion LorvinixWebRequestUtility

#region LorvinixClientInfo

namespace Lorvinix.Mobile
{
	/// <summary>
	/// A consolidate way to identify information about this client.
	/// </summary>
	public abstract class ApplicationInfo
	{
		private readonly string m_applicationName;
		private readonly string m_applicationVersion;
		private readonly string m_userAgent;
		private readonly bool m_supportsRemoteNotification;

		protected ApplicationInfo(string applicationName, bool supportsRemoteNotification)
		{
			m_applicationName = applicationName;
			// GetType returns the runtime subclass, so the version and user agent come from the
			// derived application's assembly, not from this library.
			m_applicationVersion = GetType().GetAssembly().GetName().Version.ToInvariantString();
			m_userAgent = HttpWebRequestUtility.CreateUserAgent(this.ApplicationName, GetType());
			m_supportsRemoteNotification = supportsRemoteNotification;
		}

		/// <summary>
		/// Name of application.
		/// </summary>
		public string ApplicationName
		{
			get
			{
				return m_applicationName;
			}
		}

		public string ApplicationVersion
		{
			get
			{
				return m_applicationVersion;
			}
		}

		/// <summary>
		/// URL to send user when they requests to reset or recover their password.
		/// </summary>
		public virtual string LostPasswordUrl
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// URL to direct users to for reading the Terms and Conditions
		/// </summary>
		public virtual string TermsAndConditionsUrl
		{
			get
			{
				return null;
			}
		}

		protected abstract ConsumerInfo GetConsumerInfoForEndpoint(string endpoint);

		public ConsumerInfo GetConsumerInfo()
		{
			// The consumer credentials follow the current endpoint kind, so switching kinds
			// changes which token and secret are sent.
			return GetConsumerInfoForEndpoint(ServiceEndpointUtility.GetPrefix());
		}

		public string UserAgent
		{
			get
			{
				return m_userAgent;
			}
		}

		/// <summary>
		/// Gets whether or not this application supports notifications through the remote notification system.
		/// </summary>
		public bool SupportsRemoteNotification
		{
			get
			{
				return m_supportsRemoteNotification;
			}
		}
	}

	public sealed class ConsumerInfo
	{
		public ConsumerInfo(string token, string secret)
		{
			this.Token = token;
			this.Secret = secret;
		}

		public string Token
		{
			get;
			private set;
		}

		public string Secret
		{
			get;
			private set;
		}
	}
}

#endregion LorvinixClientInfo
