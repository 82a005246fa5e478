/*
 * Development tools screen. The tool list is fetched once from the provider in the constructor and
 * never changes. Selecting a choice tool raises ChoiceRequested so the view can present its
 * options, while an action tool is executed at once.
 */
using System;
using System.Collections.ObjectModel;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Lorvinix.Mobile.ViewModels.Util;

namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    public sealed class DevelopmentToolsViewModel : ViewModelBase
    {
        readonly ReadOnlyCollection<DevelopmentToolViewModel> m_tools;
        MvxCommand<DevelopmentToolViewModel> m_selectToolCommand;

        public DevelopmentToolsViewModel(DevelopmentToolViewModelProvider provider)
        {
            m_tools = provider.CreateTools();
        }

        public ReadOnlyCollection<DevelopmentToolViewModel> Tools
        {
            get { return m_tools; }
        }

        public MvxCommand<DevelopmentToolViewModel> SelectToolCommand
        {
            // The command is created on first access and reused after that.
            get { return m_selectToolCommand ?? (m_selectToolCommand = new MvxCommand<DevelopmentToolViewModel>( DoSelectTool )); }
        }

        void DoSelectTool(DevelopmentToolViewModel viewModel)
        {
            // Choice tools are checked first; a tool of neither kind, or null, is ignored.
            if (viewModel is ChoiceDevelopmentToolViewModel)
            {
                EventHandlerUtility.Raise(ChoiceRequested, this, new MvxValueEventArgs<ChoiceDevelopmentToolViewModel>((ChoiceDevelopmentToolViewModel)viewModel));
            }
            else if (viewModel is ActionDevelopmentToolViewModel)
            {
                ((ActionDevelopmentToolViewModel)viewModel).Execute();
            }
        }

        /// <summary>
        /// The selected choice tool is carried as the event's value.
        /// </summary>
        public event EventHandler<MvxValueEventArgs<ChoiceDevelopmentToolViewModel>> ChoiceRequested;
    }
}
