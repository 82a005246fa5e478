/*
 * Looks up a string by name across several resource managers in priority order. The indexer asks
 * each manager in turn and stops at the first non-null result. If none has the name, or the array
 * is empty, it logs a warning naming the manager types and returns null.
 */
using System.Diagnostics.Contracts;
using Lorvinix.Mobile.ViewModels.Services;
using Libronix.Utility;
using System.Linq;
using System.Resources;
using Libronix.Utility.Logging;

namespace Lorvinix.Mobile.ViewModels.Util
{
    public sealed class StringResources
    {
        private static readonly Logger Log = LogManager.GetLogger(typeof(StringResources).Name);

        private readonly ResourceManager[] m_resourceManagers;

        public StringResources(params ResourceManager[] resourceManagers)
        {
            m_resourceManagers = resourceManagers;
        }

        public ResourceManager[] ResourceManagers
        {
            get { return m_resourceManagers; }
        }

        public string this[string stringResourceName]
        {
            get
            {
                string stringResource = null;

                // Example: with managers [A, B], where A lacks "Title" and B has it, A returns
                // null and B's string is returned.
                foreach (ResourceManager resourceManager in m_resourceManagers)
                {
                    stringResource = resourceManager.GetString(stringResourceName);

                    if (stringResource != null)
                    {
                        break;
                    }
                }

                if (stringResource == null)
                {
                    Log.Warn("No string resource found for {0} in {1}", stringResourceName, m_resourceManagers.Select(x => x.GetType().FullName).Join(", "));
                }

                return stringResource;
            }
        }
    }
}
