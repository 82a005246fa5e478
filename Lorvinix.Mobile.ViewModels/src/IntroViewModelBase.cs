using System;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Logging;
using Lorvinix.Mobile.ViewModels.Util;

namespace Lorvinix.Mobile.ViewModels
{
    /// <summary>
    /// The first view model to be shown when the process considers the user "new".
    /// Currently, shows links for signing in, registering, and development tools.
    /// </summary>
    public abstract class IntroViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Logger name is a fixed string, so it does not follow a rename of the class.
        /// </summary>
        private static readonly Logger Log = LogManager.GetLogger( "IntroViewModelBase" );
        bool m_showDevelopmentToolsLink;
        MvxCommand m_showSignInViewCommand;
        MvxCommand m_showRegisterViewCommand;
        MvxCommand m_skipCommand;
        MvxCommand m_showDevelopmentToolsCommand;

        /// <summary>
        /// Gets a value indicating whether <see cref="ShowDevelopmentToolsCommand"/> has an effect.
        /// </summary>
        public bool ShowDevelopmentToolsLink
        {
            get { return m_showDevelopmentToolsLink; }
            set
            {
                this.SetPropertyField(() => ShowDevelopmentToolsLink, value, ref m_showDevelopmentToolsLink);
            }
        }

        /// <summary>
        /// Called when the sign in button is tapped.
        /// </summary>
        public ICommand ShowSignInViewCommand
        {
            get { return m_showSignInViewCommand ?? (m_showSignInViewCommand = new MvxCommand( ShowSignInView )); }
        }

        /// <summary>
        /// Called when the register button is tapped.
        /// </summary>
        public ICommand ShowRegisterViewCommand
        {
            get { return m_showRegisterViewCommand ?? (m_showRegisterViewCommand = new MvxCommand( ShowRegisterView )); }
        }

        /// <summary>
        /// Called when the Skip button is tapped.
        /// </summary>
        public ICommand SkipCommand
        {
            get { return m_skipCommand ?? (m_skipCommand = new MvxCommand(ShowNextViewModel)); }
        }

        /// <summary>
        /// Called when the development tools link is tapped.
        /// </summary>
        public ICommand ShowDevelopmentToolsCommand
        {
            get { return m_showDevelopmentToolsCommand ?? (m_showDevelopmentToolsCommand = new MvxCommand(ShowDevelopmentToolsViewModel)); }
        }

        /// <summary>
        /// Raised before ShowNextViewModelCore, so handlers run while this view model is still
        /// current.
        /// </summary>
        public event EventHandler ShowingNextViewModel;

        /// <summary>
        /// Handles showing the sign in view.
        /// </summary>
        protected abstract void ShowSignInView();

        /// <summary>
        /// Handles showing the register view.
        /// </summary>
        protected abstract void ShowRegisterView();

        /// <summary>
        /// Handles showing the development tools view.
        /// </summary>
        protected virtual void ShowDevelopmentToolsViewModel()
        {
            // The base does nothing; subclasses override it to show the tools, otherwise the link
            // only logs this warning.
            Log.Warn( "Not showing development tools. Override SignInViewModel.ShowDevelopmentToolsViewModel()." );
        }

        /// <summary>
        /// Handles showing the view model that follows this one.
        /// </summary>
        protected abstract void ShowNextViewModelCore();

        /// <summary>
        /// Only the Skip command calls this.
        /// </summary>
        private void ShowNextViewModel()
        {
            // Copied to a local so a handler removed on another thread between the check and the
            // call cannot cause a null call.
            var eh = ShowingNextViewModel;
            if ( eh != null )
                eh( this, EventArgs.Empty );

            ShowNextViewModelCore();
        }
    }
}
