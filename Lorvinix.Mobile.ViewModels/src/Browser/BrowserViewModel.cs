/*
 * Browser screen view model: Init logs the address, asks the web base class to load it unless it
 * is null or empty, and then sets ShowControls, which only Init can change.
 */
using System;
using Libronix.Utility.Logging;

namespace Lorvinix.Mobile.ViewModels.Browser
{
    public class BrowserViewModel : WebViewModelBase
    {
        private static readonly Logger Log = LogManager.GetLogger( typeof( BrowserViewModel ).Name );
        bool m_showControls;

        public BrowserViewModel()
        {
        }

        public bool ShowControls
        {
            get { return m_showControls; }
            private set
            {
                this.SetPropertyField( () => ShowControls, value, ref m_showControls );
            }
        }

        public void Init(string uri, bool showControls = true)
        {
            Log.Info("Initialized with uri {0}", uri);

            // new Uri throws UriFormatException for a relative or malformed string, and it does so
            // before ShowControls is set.
            if (!String.IsNullOrEmpty(uri))
                RequestUri(new Uri(uri));

            ShowControls = showControls;
        }
    }
}
