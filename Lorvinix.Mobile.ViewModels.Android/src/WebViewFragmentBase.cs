using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Cirrious.CrossCore;
using Cirrious.CrossCore.WeakSubscription;
using Libronix.Utility;
using Libronix.Utility.IfNotNull;
using Libronix.Utility.Logging;
using Libronix.Utility.Net;
using Lorvinix.Mobile.Android;
using Lorvinix.Mobile.Update;

// ReSharper disable AccessToStaticMemberViaDerivedType

namespace Lorvinix.Mobile.ViewModels.Android
{
    /// <summary>
    /// Base class for fragments that host a web view for a web view model.
    /// </summary>
    public abstract class WebViewFragmentBase<TViewModel> : ViewModelFragment<TViewModel> where TViewModel : WebViewModelBase
    {
        static readonly Logger Log = LogManager.GetLogger(typeof(WebViewFragmentBase<TViewModel>).Name);

        /// <summary>If true and the caller supplies it in its Arguments bundle, the view will be unloaded to save memory when the app
        /// goes into the background.  This is useful for short-term dialogs, but is harmful for content pages that the user might want to
        /// stay in (like the main library page), because it can result in an unexpected loss of data or the need to shift navigation completely away from
        /// the webview approach to a native approach.</summary>
        public const string UnloadWhenInactiveArgumentKey = "UnloadWhenInactive";

        private const int c_fileChooserIntentRequestCode = 15090;
        private readonly DelayedTaskCaller m_deactivateCaller;
        private OurAndroidWebViewController m_androidWebViewController;
        private Disposables m_disposables;
        private IValueCallback m_fileChooserCallback;

        /// <summary>
        /// Creates the WebViewFragmentBase instance.
        /// </summary>
        protected WebViewFragmentBase()
        {
            // The timer starts on OnStop and is cancelled on OnStart or OnDestroy, so the web view
            // is only deactivated after 15 minutes continuously in the background. The callback
            // runs on the UI thread, because the scheduler is captured here at construction.
            m_deactivateCaller = new DelayedTaskCaller(TimeSpan.FromMinutes(15), () => m_androidWebViewController.Deactivate(), TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary> Consult <see cref="UnloadWhenInactiveArgumentKey"/> for information. </summary>
        protected bool UnloadWhenInactive { get; private set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // When Arguments is null or lacks the key, the current value, false by default, is
            // kept.
            UnloadWhenInactive = Arguments.IfNotNull(x => x.GetBoolean(UnloadWhenInactiveArgumentKey, UnloadWhenInactive), UnloadWhenInactive);
        }

        /// <summary>
        /// Initializes the web view.
        /// </summary>
        /// <param name="webView"></param>
        protected void SetWebView(WebView webView)
        {
            // The view and the view model can arrive in either order. Whichever of SetWebView and
            // OnViewModelSet comes second triggers OnViewAndViewModelReady.
            m_androidWebViewController = new OurAndroidWebViewController(Mvx.Resolve<ApplicationInfo>(), Mvx.Resolve<Libronix.Utility.Net.CookieManager>(), this);
            m_androidWebViewController.AttachToView(webView);

            if (ViewModel != null)
                OnViewAndViewModelReady();
        }

        /// <summary>
        /// Called when the Activity is started and becomes visible to the user.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            if (UnloadWhenInactive)
            {
                // If SetWebView has not been called yet, there is nothing to reactivate, and the
                // pending deactivation is left alone.
                if (m_androidWebViewController != null)
                {
                    m_deactivateCaller.Cancel();
                    m_androidWebViewController.Activate();
                }
            }
        }

        /// <summary>
        /// Called when the Activity is no longer visible to the user.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();

            if (UnloadWhenInactive)
            {
                if (m_androidWebViewController != null)
                    m_deactivateCaller.CallSoon();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            m_deactivateCaller.Cancel();

            if (ViewModel != null)
            {
                // Unsubscription only happens when a view model exists, matching the subscriptions
                // made in OnViewAndViewModelReady.
                Libronix.Utility.DisposableUtility.Dispose(ref m_disposables);

                ViewModel.ReloadRequested -= WebBaseViewModel_RetryRequested;
                ViewModel.NavigateBackRequested -= WebBaseViewModel_NavigateBackRequested;
                ViewModel.NavigateForwardRequested -= WebBaseViewModel_NavigateForwardRequested;
                ViewModel.ScriptEvaluator = null;
                ViewModel.ScriptExecutor = null;
            }

            // The controller is null here when SetWebView never ran.
            m_androidWebViewController?.Dispose();
        }

        public override void OnViewModelSet()
        {
            if (m_androidWebViewController != null)
                OnViewAndViewModelReady();
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            Log.Debug("Got OnActivityResult, requestCode={0}, resultCode={1}, data={2}", requestCode, resultCode, data);

            if (requestCode == c_fileChooserIntentRequestCode)
            {
                if (m_fileChooserCallback == null)
                {
                    Log.Error("Got ActivityResult for file chooser, but have no loaded callback");
                    return;
                }

                // A cancelled or empty pick is passed on as null, so the web view still gets an
                // answer for its pending request.
                var result = data != null && resultCode == (int)Result.Ok ? data.Data : null;

                Log.Debug("Calling m_fileChooserCallback with {0}", resultCode);

                // From Lollipop on, the web view expects an array of URIs; older versions expect a
                // single URI.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                    m_fileChooserCallback.OnReceiveValue(new[] { result });
                else
                    m_fileChooserCallback.OnReceiveValue(result);

                // The callback is cleared so that a later result cannot answer the same request
                // twice.
                m_fileChooserCallback = null;
            }
            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }

        private void OnViewAndViewModelReady()
        {
            // There are two ways to ask the webview to load a url:
            // 1. Set the RequestedUrl property to the url to be loaded.
            // 2. Perform a JS navigation directly and then let the webview know where it went by setting the ActualUrl property.
            //
            // The first approach is "push" and the second is "pull",
            // and both have their merits.  For example, the push approach makes it easy
            // to capture the backstack and restore it later.  The pull approach, on the other hand,
            // offers the javascript authors complete flexibility without requiring us
            // to understand different SPA implementations.
            if (ViewModel.RequestedUri != null)
            {
                // Push navigation has priority. ActualUri is only reloaded when nothing is
                // requested, for example when restoring the last page reached by script
                // navigation.
                ViewModel.OnLoadingRequestedUri();
                m_androidWebViewController.Navigate(ViewModel.RequestedUri.AbsoluteUri);
            }
            else if (ViewModel.ActualUri != null)
            {
                m_androidWebViewController.Navigate(ViewModel.ActualUri.AbsoluteUri);
            }

            // In case the view model ever receives a reset, we want to refresh our URL.
            m_disposables = new Disposables
            {
                ViewModel.WeakSubscribe(() => ViewModel.RequestedUri, RequestedUriPropertyChanged)
            };

            ViewModel.NavigateBackRequested += WebBaseViewModel_NavigateBackRequested;
            ViewModel.NavigateForwardRequested += WebBaseViewModel_NavigateForwardRequested;
            ViewModel.ReloadRequested += WebBaseViewModel_RetryRequested;
            ViewModel.ScriptEvaluator = m_androidWebViewController.EvaluateJavascript;
            ViewModel.ScriptExecutor = m_androidWebViewController.ExecuteJavaScript;
        }

        /// <summary>
        /// A reset to null is ignored, and the current page stays loaded.
        /// </summary>
        private void RequestedUriPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (ViewModel.RequestedUri != null)
            {
                ViewModel.OnLoadingRequestedUri();
                m_androidWebViewController.Navigate(ViewModel.RequestedUri.AbsoluteUri);
            }
        }

        private void WebBaseViewModel_NavigateBackRequested(object sender, WebViewModelBase.NavigationStatusEventArgs navigationStatusEventArgs)
        {
            navigationStatusEventArgs.Success = m_androidWebViewController.NavigateBack();
        }

        private void WebBaseViewModel_NavigateForwardRequested(object sender, WebViewModelBase.NavigationStatusEventArgs navigationStatusEventArgs)
        {
            navigationStatusEventArgs.Success = m_androidWebViewController.NavigateForward();
        }

        private void WebBaseViewModel_RetryRequested(object sender, EventArgs e)
        {
            m_androidWebViewController.Reload();
        }


        private bool OnShowFileChooser(IValueCallback filePathCallback, string acceptType, string capture, WebChromeClient.FileChooserParams fileChooserParams)
        {
            // Only one chooser request is held at a time, and a new request replaces any earlier
            // unanswered callback. The result returns through OnActivityResult with
            // c_fileChooserIntentRequestCode.
            m_fileChooserCallback = filePathCallback;

            var f = new Intent(Intent.ActionGetContent);
            f.AddCategory(Intent.CategoryOpenable);
            f.SetType(!StringUtility.IsNullOrEmpty(acceptType) ? acceptType : fileChooserParams.IfNotNull(x => x.GetAcceptTypes()).EmptyIfNull().FirstOrDefault().NullIfEmpty() ?? "image/*");

            StartActivityForResult(f, c_fileChooserIntentRequestCode);
            // Returning true tells the web view that the callback will be invoked later.
            return true;
        }
    
        sealed class OurAndroidWebViewController : AndroidWebViewController
        {
            public OurAndroidWebViewController(ApplicationInfo applicationInfo, Libronix.Utility.Net.CookieManager cookieManager, WebViewFragmentBase<TViewModel> fragment)
                : base(applicationInfo, cookieManager)
            {
                Fragment = fragment;
            }

            WebViewFragmentBase<TViewModel> Fragment { get; set; }

            protected override void OnPageStartedCore()
            {
                // The error flag is reset at the start of each load, so an error only persists if
                // the new page also fails.
                Fragment.ViewModel.HasError = false;
                Fragment.ViewModel.IsLoading = true;
            }

            protected override void OnLogicalPageStartedCore(string url)
            {
                var logicalUrl = GetLogicalUrl();

                Log.Info("OnLogicalPageStartedCore url={0} | logical={1} | vm={2}", url, logicalUrl, Fragment.ViewModel.ActualUri);

                // A null logical URL clears ActualUri instead of throwing.
                Fragment.ViewModel.ActualUri = logicalUrl.IfNotNull(x => new Uri(logicalUrl));

                // Note that the original/requested url is ignored by our form of navigation.
            }

            protected override void OnPageErrorCore()
            {
                Fragment.ViewModel.HasError = true;
            }

            protected override void OnPageFinishedCore()
            {
                // At finish, the controller's own error state is used, not whatever
                // OnPageErrorCore set.
                Fragment.ViewModel.HasError = HasError();
                Fragment.ViewModel.IsLoading = false;
            }

            protected override bool ShouldOverrideUrlLoadingCore(string url)
            {
                // The view model decides. A Handled result stops the web view from loading the URL
                // itself, and any other status lets it load normally.
                var result = Fragment.ViewModel.HandleNavigationRequest(System.Net.Http.HttpMethod.Get, new Uri(url), NavigationRequestType.LinkClicked) == NavigationRequestStatus.Handled;
                Log.Debug("ShouldOverrideUrlLoadingCore for {0} returned {1}", url, result);
                return result;
            }

            protected override bool OnShowFileChooser(IValueCallback filePathCallback, string acceptType, string capture, WebChromeClient.FileChooserParams fileChooserParams)
            {
                Log.Debug("OnShowFileChooser filePathCallback={0}, acceptType={1}, capture={2}, fileChooserParams=[{3}]", filePathCallback, acceptType, capture, PrintFileChooserParams(fileChooserParams));
                return Fragment.OnShowFileChooser(filePathCallback, acceptType, capture, fileChooserParams);
            }

            static string PrintFileChooserParams(WebChromeClient.FileChooserParams p)
            {
                if (p == null)
                    return null;

                return StringUtility.FormatInvariant("filenameHint={0}, mode={1}, acceptTypes=[{2}], isCaptureEnabled={3}, title={4}",
                                                     p.FilenameHint, p.Mode, StringUtility.JoinFormat(p.GetAcceptTypes().EmptyIfNull(), ","), p.IsCaptureEnabled, p.Title);
            }
        }
    }
}
