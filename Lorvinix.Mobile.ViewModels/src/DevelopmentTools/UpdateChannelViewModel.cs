/*
 * Development tool that switches the update channel. It starts from UpdateManager.Channel, and
 * picking a different channel stores it on the manager and asks for an update soon, without a
 * restart.
 */
using System.Collections.ObjectModel;
using Libronix.Utility;
using Lorvinix.Mobile.Update;

namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    public class UpdateChannelViewModel : ChoiceDevelopmentToolViewModel
    {
        readonly UpdateManager m_updateManager;
        readonly ReadOnlyCollection<string> m_items;

        string m_selectedItem;

        public UpdateChannelViewModel(UpdateManager updateManager)
            : base("Update channel")
        {
            m_updateManager = updateManager;
            m_items = new[] {"stable", "beta", "internal"}.AsReadOnly();
            // A current channel that is not in m_items is kept, and SelectedItemIndex then gives
            // -1.
            m_selectedItem = updateManager.Channel;
        }

        public override ReadOnlyCollection<string> Items
        {
            get { return m_items; }
        }

        public override string SelectedItem
        {
            get { return m_selectedItem; }
            set
            {
                // Reselecting the current channel does not trigger UpdateSoon.
                if (this.SetPropertyField(SelectedItemProperty, value, ref m_selectedItem))
                {
                    m_updateManager.Channel = value;
                    m_updateManager.UpdateSoon();
                }
            }
        }
    }
}
