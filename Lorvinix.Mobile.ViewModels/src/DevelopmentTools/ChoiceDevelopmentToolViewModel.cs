/*
 * A tool that offers a list of strings. Subclasses supply Items and SelectedItem, and
 * SelectedItemIndex translates between the two for index-based pickers.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

namespace Lorvinix.Mobile.ViewModels.DevelopmentTools
{
    public abstract class ChoiceDevelopmentToolViewModel : DevelopmentToolViewModel
    {
        protected ChoiceDevelopmentToolViewModel( string title ) : base ( title ) { }

        public static string SelectedItemProperty = "SelectedItem";
        public static string SelectedItemIndexProperty = "SelectedItemIndex";

        public int SelectedItemIndex
        {
            get
            {
                // Gives -1 when SelectedItem is null or is not in Items.
                return Items.IndexOf(SelectedItem);
            }

            set
            {
                // An index outside Items throws ArgumentOutOfRangeException; the index change is
                // raised only when the chosen item differs from the current one.
                if (SelectedItem != Items[value])
                {
                    SelectedItem = Items[value];
                    RaisePropertyChanged<int>(() => SelectedItemIndex);
                }
            }
        }

        public abstract ReadOnlyCollection<string> Items { get; }
        public abstract string SelectedItem { get; set;}
    }
}
