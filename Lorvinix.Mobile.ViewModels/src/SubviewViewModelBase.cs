using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Logging;

namespace Lorvinix.Mobile.ViewModels
{
    /// <summary>
    /// View model for view models showing <see cref="ViewModelInfo.ViewModelType"/>s views as sub-view's.
    /// </summary>
    public abstract class SubviewViewModelBase : ListViewModelBase<ViewModelInfo>
    {
        /// <summary>
        /// Logger named after this base type, so entries from all subclasses share one name.
        /// </summary>
        private static readonly Logger Log = LogManager.GetLogger(typeof(SubviewViewModelBase).Name);

        /// <summary>
        /// Bundle key whose value names the view model type to select, matched against the type's
        /// simple Name.
        /// </summary>
        public const string ParameterViewModelTypeName = "ViewModel";

        protected SubviewViewModelBase(ReadOnlyCollection<ViewModelInfo> items)
            : base(items)
        {
        }

        /// <summary>
        /// Handles re-creation of the view model (e.g., on iOS).
        /// </summary>
        /// <param name="parameters"></param>
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);

            Log.Info("InitFromBundle");

            // With no bundle, or no view model named in it, the current selection is re-applied so
            // the embedded view is shown again after re-creation.
            if (parameters == null || !HandleRequest(parameters.Data))
                SelectItem(SelectedItem);
        }

        /// <summary>
        /// Handles determining which view for the process-managing view model to show.
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNewRequest(IDictionary<string, string> parameters)
        {
            Log.Info("OnNewRequest");

            // A null request is ignored; the current selection stays as it is.
            if (parameters != null)
                HandleRequest(parameters);
        }

        /// <summary>
        /// Returns true only when the key is present; selection then happens here.
        /// </summary>
        bool HandleRequest(IDictionary<string, string> parameters)
        {
            Log.Info("HandleRequest {0}", DebugUtility.ToDebugString(parameters));

            string viewModelTypeName = parameters.GetValueOrDefault(ParameterViewModelTypeName);
            if (viewModelTypeName != null)
            {
                // First throws if no item has that type name, so the name must match an item's
                // type exactly, without namespace.
                var item = Items.First(x => x.ViewModelType.Name == viewModelTypeName);
                SelectItem(item);
                return true;
            }

            return false;
        }
    }
}
