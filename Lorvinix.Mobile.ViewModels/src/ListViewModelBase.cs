/*
 * Collection view model whose items are one read-only list. The constructor stores the first list
 * without notifying; the protected setter raises PropertyChanged for Items only when a different
 * list instance is assigned.
 */
using System.Diagnostics.Contracts;
using Lorvinix.Mobile.ViewModels;
using System.Collections.ObjectModel;

namespace Lorvinix.Mobile.ViewModels
{
    public abstract class ListViewModelBase<T> : CollectionViewModelBase<T>
    {
        private ReadOnlyCollection<T> m_items;

        protected ListViewModelBase(ReadOnlyCollection<T> items = null)
        {
            m_items = items;
        }

        public override ReadOnlyCollection<T> Items
        {
            get { return m_items; }
            protected set
            {
                SetPropertyField(() => Items, value, ref m_items);
            }
        }
    }
}
