/*
 * List view model for wallpaper sizes, whose items are replaced all at once through SetItems,
 * which only this assembly can call.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Libronix.Utility;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public sealed class WallpaperSizesViewModel : ListViewModelBase<WallpaperSize>
    {
        public WallpaperSizesViewModel()
            : base(null)
        {
        }

        internal void SetItems(ReadOnlyCollection<WallpaperSize> items)
        {
            Items = items;
        }
    }
}
