/*
 * Flattens several manager sequences into one StringResources and drops repeats while keeping
 * first positions: [A, B] and [B, C] give [A, B, C], so A wins lookups over B and C.
 */
using System.Collections.Generic;
using System.Linq;
using Lorvinix.Mobile.ViewModels.Util;
using System.Resources;
using Lorvinix.Mobile.ViewModels.Services;

namespace Lorvinix.Mobile.ViewModels.Util
{
    public static class StringResourcesUtility
    {
        public static StringResources MergeStringResources(params IEnumerable<ResourceManager>[] managers)
        {
            IEnumerable<ResourceManager> mergedResourceManagers = managers.SelectMany(x => x);

            mergedResourceManagers = mergedResourceManagers.Distinct(); // Preserve Order

            return new StringResources(mergedResourceManagers.ToArray());
        }
    }
}
