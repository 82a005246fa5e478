/*
 * Holds the platform-independent state of a web view screen. The view loads RequestedUri when it
 * changes, calls OnLoadingRequestedUri as that load starts, and reports back through ActualUri,
 * IsLoading and HasError; a requested uri is cleared once its load reaches ActualUri. After a
 * successful load, Title is read lazily from the page through ScriptEvaluator, and ShowLoading
 * switches off only after a short delay. Back, forward and reload reach the view as events.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Logging;

namespace Lorvinix.Mobile.ViewModels
{
    public abstract class WebViewModelBase : ViewModelBase
    {
        readonly DelayedTaskCaller m_stopShowLoading;
        Uri m_requestedUri;
        /// <summary>
        /// Snapshot of RequestedUri taken when the view starts loading it; the ActualUri setter
        /// compares against it to decide whether the request has been served.
        /// </summary>
        Uri m_loadingRequestedUri;
        Uri m_actualUri;
        string m_title;
        bool m_isLoading;
        bool m_showLoading;
        bool m_hasError;
        /// <summary>
        /// Set when a finished load should refresh Title from the page; the Title getter clears it
        /// after reading document.title.
        /// </summary>
        bool m_shouldLoadTitle;
        /// <summary>
        /// True when m_title came from document.title rather than the setter, so a later load may
        /// replace it.
        /// </summary>
        bool m_isTitleFromPage;
        MvxCommand m_navigateForwardCommand;
        MvxCommand m_navigateBackCommand;
        MvxCommand m_reloadCommand;

        public static string RequestedUriProperty = "RequestedUri";
        public static string ActualUriProperty = "ActualUri";
        public static string TitleProperty = "Title";
        public static string IsLoadingProperty = "IsLoading";
        public static string ShowLoadingProperty = "ShowLoading";
        public static string HasErrorProperty = "HasError";

        public static string NavigateForwardRequestedEvent = "NavigateForwardRequested";
        public static string NavigateBackRequestedEvent = "NavigateBackRequested";
        public static string ReloadRequestedEvent = "ReloadRequested";

        /// <summary>
        /// The uri which was last requested to load, or null. Read-only.
        /// </summary>
        public Uri RequestedUri
        {
            get { return m_requestedUri; }
        }

        /// <summary>
        /// The uri which is actually loaded into the web page. Read/write.
        /// </summary>
        public Uri ActualUri
        {
            get { return m_actualUri; }
            set
            {
                Log.Info("Setting ActualUri to {0}, requested = {1}", value, m_requestedUri);

                // Example: RequestUri(A), then OnLoadingRequestedUri snapshots A, then the next
                // ActualUri set, whatever its value, clears RequestedUri to null. If RequestUri(B)
                // came in between, the snapshot A no longer matches and B stays requested.
                if (m_loadingRequestedUri != null && m_loadingRequestedUri == m_requestedUri)
                {
                    Log.Info("Clearing requested uri");
                    // Clear the requested uri when we've actually loaded it.
                    this.SetPropertyField(RequestedUriProperty, null, ref m_requestedUri);
                    m_loadingRequestedUri = null;
                }

                this.SetPropertyField(ActualUriProperty, value, ref m_actualUri);
            }
        }

        /// <summary>
        /// The title of the web page. Read/write.
        /// </summary>
        public string Title
        {
            get
            {
                // The page title is read only after a load has succeeded. No change notification
                // is raised here; the IsLoading setter raises it.
                if (m_shouldLoadTitle && !m_isLoading && !m_hasError)
                {
                    m_title = EvaluateScript("document.title");
                    m_isTitleFromPage = true;
                    m_shouldLoadTitle = false;
                }

                // With no title, this gives the loading placeholder text while loading and an
                // empty string otherwise; a null from EvaluateScript ends up here too.
                return m_title ?? (m_isLoading ? OurResources.BrowserLoadingTitle : String.Empty);
            }
            set
            {
                // Marks the title as explicit, so finishing a later load does not replace a
                // non-null value with document.title.
                m_isTitleFromPage = false;
                this.SetPropertyField(TitleProperty, value, ref m_title);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the web page is loading.
        /// </summary>
        public bool IsLoading
        {
            get { return m_isLoading; }
            set
            {
                bool didChange = this.SetPropertyField(IsLoadingProperty, value, ref m_isLoading);
                // ShowLoading is updated even when the value did not change, so a repeated true
                // still cancels a pending hide.
                ShowLoading = value;

                if (didChange)
                {
                    // m_hasError is read at this moment, so HasError must be set before IsLoading
                    // goes false for an error to suppress both the title fetch and
                    // FinishedLoading.
                    bool finishedLoading = !m_isLoading && !m_hasError;
                    // A title set explicitly is kept; a missing one, or one read from the previous
                    // page, is fetched from the page.
                    if (finishedLoading && (m_title == null || m_isTitleFromPage))
                    {
                        // The title is read lazily from the page the next time it is requested.
                        m_shouldLoadTitle = true;
                    }

                    // Raised on every change so that a bound view re-reads Title and switches
                    // between the loading text and the page title.
                    RaisePropertyChanged(TitleProperty);

                    // Runs after the Title notification, and only on a true-to-false change with
                    // no error.
                    if (finishedLoading)
                        FinishedLoading();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the UI ought to show progress.
        /// </summary>
        public bool ShowLoading
        {
            get { return m_showLoading; }
            private set
            {
                // Example: true, then false, then true again within 500 ms cancels the pending
                // hide, so the indicator stays on without flickering.
                if (value)
                {
                    m_stopShowLoading.Cancel();
                    this.SetPropertyField(ShowLoadingProperty, true, ref m_showLoading);
                }
                else if (m_showLoading)
                {
                    // The hide is scheduled only when the indicator is currently shown; the
                    // delayed callback in the constructor clears the field.
                    m_stopShowLoading.CallSoon();
                }
            }
        }

        public bool HasError
        {
            get { return m_hasError; }
            set { this.SetPropertyField(HasErrorProperty, value, ref m_hasError); }
        }
        
        /// <summary>
        /// Called in response to clicks on the back button.
        /// </summary>
        public ICommand NavigateBackCommand
        {
            get { return m_navigateBackCommand ?? (m_navigateBackCommand = new MvxCommand(NavigateBack)); }
        }
        
        /// <summary>
        /// Called in response to clicks on the forward button.
        /// </summary>
        public ICommand NavigateForwardCommand
        {
            get { return m_navigateForwardCommand ?? (m_navigateForwardCommand = new MvxCommand(NavigateForward)); }
        }
        
        public ICommand ReloadCommand
        {
            get { return m_reloadCommand ?? (m_reloadCommand = new MvxCommand(Reload)); }
        }

        /// <summary>
        /// Supplied by the platform view to run script in the page and return a string; without it,
        /// Title cannot be read from the page.
        /// </summary>
        public Func<string, string> ScriptEvaluator { get; set; }

        public Action<string> ScriptExecutor { get; set; }

        protected WebViewModelBase()
        {
            // FromCurrentSynchronizationContext throws InvalidOperationException when the
            // constructing thread has no synchronization context; when one exists, the hide runs
            // on it.
            m_stopShowLoading = new DelayedTaskCaller(
                TimeSpan.FromMilliseconds(500),
                () =>
                    {
                        // Writes the field directly rather than through the setter, because the
                        // setter would only reschedule the hide.
                        m_showLoading = false;
                        RaisePropertyChanged(ShowLoadingProperty);
                    },
                TaskScheduler.FromCurrentSynchronizationContext());
        }

        public event EventHandler ReloadRequested;
        public event EventHandler<NavigationStatusEventArgs> NavigateBackRequested;
        public event EventHandler<NavigationStatusEventArgs> NavigateForwardRequested;

        public void RequestUri(Uri uri)
        {
            Log.Info("Requesting to set uri to {0}, actual = {1}", uri, m_actualUri);

            // Skipped only when uri already equals both RequestedUri and ActualUri. Example: with
            // RequestedUri null and ActualUri A, RequestUri(A) still sets RequestedUri to A and
            // raises the change.
            if (uri != m_requestedUri || uri != m_actualUri)
            {
                m_requestedUri = uri;
                RaisePropertyChanged(RequestedUriProperty);
            }
        }

        public void OnLoadingRequestedUri()
        {
            Log.Info("OnLoadingRequestedUri, requested = {0}", m_requestedUri);
            // Must come before the matching ActualUri update; otherwise the requested uri is never
            // cleared.
            m_loadingRequestedUri = m_requestedUri;
        }

        public void NavigateForward()
        {
            NavigateForwardCore();
        }
        
        public bool NavigateForwardWithStatus()
        {
            return NavigateForwardCore();
        }

        public void NavigateBack()
        {
            NavigateBackCore();
        }
        
        public bool NavigateBackWithStatus()
        {
            return NavigateBackCore();
        }

        public void Reload()
        {
            ReloadCore();
        }

        public NavigationRequestStatus HandleNavigationRequest(HttpMethod method, Uri uri, NavigationRequestType navigationRequestType)
        {
            if (method == null)
                throw new ArgumentNullException("method");

            if (uri == null)
                throw new ArgumentNullException("uri");

            return HandleNavigationRequestCore(method, uri, navigationRequestType);
        }

        protected string EvaluateScript(string script)
        {
            if (ScriptEvaluator != null)
                return ScriptEvaluator(script);

            Log.Warn("ScriptEvaluator not set");
            return null;
        }

        protected void ExecuteScript(string script)
        {
            if (ScriptExecutor != null)
                ScriptExecutor(script);
            else
                Log.Warn("ScriptExecutor not set");
        }

        protected virtual void FinishedLoading()
        {
        }

        protected virtual NavigationRequestStatus HandleNavigationRequestCore(HttpMethod method, Uri uri, NavigationRequestType navigationRequestType)
        {
            if (method == HttpMethod.Get &&
                uri.Scheme != "http" &&
                uri.Scheme != "https")
            {
                return NavigationRequestStatus.Handled;
            }

            return NavigationRequestStatus.NotHandled;
        }

        protected virtual bool NavigateForwardCore()
        {
            // Success starts as true and handlers may set it to false; with no subscribers, the
            // navigation reports success.
            NavigationStatusEventArgs e = new NavigationStatusEventArgs { Success = true };

            EventHandlerUtility.Raise(NavigateForwardRequested, this, e);

            return e.Success;
        }

        protected virtual bool NavigateBackCore()
        {
            NavigationStatusEventArgs e = new NavigationStatusEventArgs { Success = true };

            EventHandlerUtility.Raise(NavigateBackRequested, this, e);

            return e.Success;
        }

        protected virtual void ReloadCore()
        {
            EventHandlerUtility.Raise(ReloadRequested, this);
        }


        #region Private

        public class NavigationStatusEventArgs : EventArgs
        {
            /// <summary>
            /// The field is shared by all handlers of one raise, so the last handler to write it
            /// decides the result.
            /// </summary>
            public bool Success;
        }
      
        static readonly Logger Log = LogManager.GetLogger(typeof(WebViewModelBase).Name);

        #endregion
    }
}
