using System.Collections.ObjectModel;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Logging;

namespace Lorvinix.Mobile.ViewModels
{
    /// <summary>
    /// View model for a control to allow picking which of a set of view models to show.
    /// </summary>
    public abstract class NavigationViewModelBase : ListViewModelBase<ViewModelInfo>
    {
        /// <summary>
        /// Unlike the subview base, selecting an item here navigates to it rather than embedding
        /// it.
        /// </summary>
        protected NavigationViewModelBase(ReadOnlyCollection<ViewModelInfo> items) : base(items)
        {
        }

        /// <summary>
        /// Called when an item is selected, and shows its view model.
        /// </summary>
        /// <param name="item"></param>
        protected override void SelectItemCore(ViewModelInfo item)
        {
            // Passes the item's Parameters, which may be null, as the navigation arguments.
            ShowViewModel(item.ViewModelType, item.Parameters, null);
        }
    }
}
