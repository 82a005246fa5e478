/*
 * Supplies a StringResources object built over the project's Resources.ResourceManager, creating
 * it on first access and handing back that same instance afterwards.
 */
using System.Resources;
using Lorvinix.Mobile.ViewModels.Services;
using Lorvinix.Mobile.ViewModels.Util;
using BibleScreen.Core.Properties;

namespace BibleScreen.Core.Services
{
    public class StringResourcesService : IStringResourcesService
    {
        private StringResources m_stringResources;

        public StringResources StringResources
        {
            get
            {
                // Created lazily, so the resource manager is only wrapped once something asks for
                // strings.
                if (m_stringResources == null)
                {
                    m_stringResources = new StringResources(new[] { Resources.ResourceManager });
                }
                return m_stringResources;
            }
        }
    }
}
