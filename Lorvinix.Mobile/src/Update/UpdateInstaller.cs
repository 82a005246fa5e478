/*
 * Base class for platform installers. An entry qualifies only if one of its assets names this
 * installer's Platform and CanInstallUpdateCore also accepts it. InstallUpdate rejects any other
 * entry with ArgumentException before it calls InstallUpdateCore.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Libronix.Utility;

namespace Lorvinix.Mobile.Update
{
	public abstract class UpdateInstaller
	{
		public abstract string Platform { get; }

		public bool CanInstallUpdate(EntryDto entry)
		{
			if (!ListUtility.EmptyIfNull(entry.Assets).Any(x => x.Platform == Platform))
				return false;

			return CanInstallUpdateCore(entry);
		}

		public async Task InstallUpdate(EntryDto entry)
		{
			if (!CanInstallUpdate(entry))
				throw new ArgumentException("entry");

			await InstallUpdateCore(entry).ConfigureAwait(false);
		}

		public abstract Task<bool> CanInstallUpdates();

		protected abstract bool CanInstallUpdateCore(EntryDto entry);

		protected abstract Task InstallUpdateCore(EntryDto entry);
	}
}
