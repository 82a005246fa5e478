using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility.IfNotNull;
using Lorvinix.Mobile.ViewModels.Util;

namespace Lorvinix.Mobile.ViewModels
{
    /// <summary>
    /// A <see cref="ViewModelBase"/> which has a list of items and selected item.
    /// </summary>
    /// <typeparam name="T">The type of the items to display in the UI.</typeparam>
    public abstract class CollectionViewModelBase<T> : ViewModelBase
    {
        /// <summary>
        /// Gets or set the items which are displayed in the UI.
        /// </summary>
        public abstract ReadOnlyCollection<T> Items { get; protected set; }

        /// <summary>
        /// Gets the selected item in <see cref="Items"/>.
        /// </summary>
        public T SelectedItem 
        {
            // Returns default(T) when Items is null; with a non-null list, an index of -1 or past
            // the end throws.
            get { return Items.IfNotNull(x => x[m_selectedItemIndex]); } 
        }

        /// <summary>
        /// Gets and sets the index of the selected item in <see cref="Items"/>.
        /// When it changes, a change of <see cref="SelectedItem"/> is raised as well.
        /// </summary>
        public int SelectedItemIndex
        {
            get { return m_selectedItemIndex; }
            set
            {
                // SelectedItem is derived from the index, so its change is raised only when the
                // index actually changed.
                if (this.SetPropertyField((() => SelectedItemIndex), value, ref m_selectedItemIndex))
                {
                    RaisePropertyChanged(() => SelectedItem);
                }
            }
        }
        int m_selectedItemIndex;

        /// <summary>
        /// Returns a command which handles item taps on the list and sets the selected item to the appropriate value.
        /// </summary>
        public MvxCommand<T> SelectItemCommand
        {
            // Created lazily and cached, so bindings always see the same command instance.
            get { return m_selectItemCommand ?? (m_selectItemCommand = new MvxCommand<T>(SelectItem)); }
        }

        MvxCommand<T> m_selectItemCommand;

        /// <summary>
        /// Handles setting the selected item on the control.
        /// </summary>
        /// <param name="item"></param>
        protected virtual void SelectItemCore(T item)
        {
        }

        /// <summary>
        /// Selects <paramref name="item"/> in <see cref="Items"/>.
        /// </summary>
        /// <param name="item"></param>
        protected void SelectItem(T item)
        {
            // IndexOf gives -1 for an item not in Items, after which reading SelectedItem throws.
            SelectedItemIndex = Items.IndexOf(item);
            // Runs after the index is set, so overrides see the new selection; it runs even when
            // the index did not change.
            SelectItemCore(item);
        }
    }
}
