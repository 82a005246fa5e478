/*
 * Supplies the app's string lookup from one resource manager, OurResources; each
 * GetStringResources call builds a new StringResources over a fresh single-element array.
 */
using Lorvinix.Mobile.ViewModels.Util;
using System.Resources;

namespace Lorvinix.Mobile.ViewModels
{
    public static class StringResourcesManager
    {
        public static ResourceManager[] GetStringResourceManagers()
        {
            return new[] { OurResources.ResourceManager };
        }

        public static StringResources GetStringResources()
        {
            return new StringResources(GetStringResourceManagers());
        }
    }
}
