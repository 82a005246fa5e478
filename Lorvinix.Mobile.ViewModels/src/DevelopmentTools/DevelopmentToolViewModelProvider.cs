/*
 * Builds the list for the development tools screen: three built-in tools loaded through
 * MvxViewModelUtility, followed by whatever a subclass returns from CreateToolsCore.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Libronix.Utility;
using Lorvinix.Mobile.ViewModels.Util;

namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    public class DevelopmentToolViewModelProvider
    {
        public ReadOnlyCollection<DevelopmentToolViewModel> CreateTools()
        {
            var tools = new List<DevelopmentToolViewModel>()
                            {
                                MvxViewModelUtility.LoadViewModel<ServiceEndpointViewModel>(null, null),
                                MvxViewModelUtility.LoadViewModel<UpdateChannelViewModel>(null, null),
                                MvxViewModelUtility.LoadViewModel<NetworkConnectivityServiceViewModel>(null, null)
                            };

            // Subclass tools follow the built-ins, and the returned read-only list keeps that
            // order.
            tools.AddRange(CreateToolsCore());

            return tools.AsReadOnly();
        }

        protected virtual IEnumerable<DevelopmentToolViewModel> CreateToolsCore()
        {
            // By default no extra tools are added.
            return new DevelopmentToolViewModel[0];
        }
    }
}
