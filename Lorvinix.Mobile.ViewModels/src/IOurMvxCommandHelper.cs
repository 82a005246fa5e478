/*
 * Contract for a CanExecuteChanged event and a method that raises it for a given sender.
 */
namespace Lorvinix.Mobile.ViewModels
{
    using System;

    using Cirrious.MvvmCross.ViewModels;

    public interface IOurMvxCommandHelper
    {
        event EventHandler CanExecuteChanged;

        void RaiseCanExecuteChanged(object sender);
    }
}
