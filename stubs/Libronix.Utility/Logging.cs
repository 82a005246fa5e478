// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// Logging: loggers by name that write through a LoggerCore made by the factory the app sets.
using System;
using System.Diagnostics;

namespace Libronix.Utility.Logging
{
	/// <summary>
	/// Where messages go. Each level is written only if enabled; args are passed as given
	/// (empty when the caller passed none), and formatting is up to the core.
	/// </summary>
	public abstract class LoggerCore
	{
		protected abstract bool IsDebugEnabledCore { get; }
		protected abstract bool IsInfoEnabledCore { get; }
		protected abstract bool IsWarnEnabledCore { get; }
		protected abstract bool IsErrorEnabledCore { get; }
		protected abstract bool IsFatalEnabledCore { get; }

		protected abstract void DebugCore(string message, object[] args);
		protected abstract void InfoCore(string message, object[] args);
		protected abstract void WarnCore(string message, object[] args);
		protected abstract void ErrorCore(string message, object[] args);
		protected abstract void FatalCore(string message, object[] args);

		internal void Debug(string message, object[] args)
		{
			if (IsDebugEnabledCore)
				DebugCore(message, args);
		}

		internal void Info(string message, object[] args)
		{
			if (IsInfoEnabledCore)
				InfoCore(message, args);
		}

		internal void Warn(string message, object[] args)
		{
			if (IsWarnEnabledCore)
				WarnCore(message, args);
		}

		internal void Error(string message, object[] args)
		{
			if (IsErrorEnabledCore)
				ErrorCore(message, args);
		}
	}

	/// <summary>
	/// A named logger. It asks LogManager.LoggerFactory for its core on first use and again after
	/// the factory changes, so loggers made before the app sets the factory still log; with no
	/// factory, messages are dropped.
	/// </summary>
	public sealed class Logger
	{
		internal Logger(string name)
		{
			m_name = name;
		}

		public void Debug(string message, params object[] args)
		{
			GetCore()?.Debug(message, args);
		}

		public void Info(string message, params object[] args)
		{
			GetCore()?.Info(message, args);
		}

		public void Warn(string message, params object[] args)
		{
			GetCore()?.Warn(message, args);
		}

		public void Error(string message, params object[] args)
		{
			GetCore()?.Error(message, args);
		}

		private LoggerCore GetCore()
		{
			var factory = LogManager.LoggerFactory;
			var current = m_current;
			if (current == null || current.Item1 != factory)
				m_current = current = Tuple.Create(factory, factory == null ? null : factory(m_name));
			return current.Item2;
		}

		private readonly string m_name;
		private Tuple<Func<string, LoggerCore>, LoggerCore> m_current;
	}

	public static class LogManager
	{
		/// <summary>
		/// Makes the core for a logger name; set by the app's Setup. Null drops all messages.
		/// </summary>
		public static Func<string, LoggerCore> LoggerFactory { get; set; }

		public static Logger GetLogger(string name)
		{
			return new Logger(name);
		}
	}

	public static class LogUtility
	{
		/// <summary>
		/// Logs the message at Debug level with the elapsed milliseconds when the result is
		/// disposed, e.g. "GetProviderForPath: User.db (12 ms)".
		/// </summary>
		public static Scope TimedDebug(this Logger log, string message, params object[] args)
		{
			var stopwatch = Stopwatch.StartNew();
			return Scope.Create(() => log.Debug("{0} ({1} ms)", args.Length == 0 ? message : StringUtility.FormatInvariant(message, args), stopwatch.ElapsedMilliseconds));
		}
	}
}
