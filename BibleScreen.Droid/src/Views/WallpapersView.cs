/*
 * Shows the verse thumbnails in a grid through a nested adapter that reads straight from the view
 * model. There is one cell per item, plus a trailing loading cell while IsLoading is true, and
 * book sections support fast scrolling. Changes to Items or IsLoading refresh the grid, and
 * tapping an item runs the view model's select command. Thumbnails come through one Volley image
 * loader shared by every instance of the activity. The options menu switches between listing all
 * verses and only those that fit the device.
 */
using System.Drawing;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using BibleScreen.Core.ViewModels;
using BibleScreen.Droid.Util;
using Cirrious.MvvmCross.Droid.Views;
using Com.Android.Volley.Toolbox;
using Libronix.Utility;
using CoreResources = BibleScreen.Core.Properties.Resources;

namespace BibleScreen.Droid.Views
{
    /// <summary>
    /// The grid of verse thumbnails, with a section index by book and the "fits my device" filter.
    /// </summary>
    [Activity(Label = "@string/app_name")]
    public class WallpapersView : MvxActivity
    {
        /// <summary>
        /// A grid cell's size; thumbnails are asked for at this size in pixels.
        /// </summary>
        const int c_cellWidthDip = 120;
        /// <summary>
        /// Together with the width, this makes cells taller than they are wide (120 by 180 dip).
        /// </summary>
        const int c_cellHeightDip = 180;

        /// <summary>
        /// Static, so its request queue and bitmap cache outlive each activity instance; it is
        /// created on the first OnCreate and never replaced.
        /// </summary>
        static ImageLoader s_imageLoader;

        protected WallpapersViewModel WallpapersViewModel { get { return (WallpapersViewModel) ViewModel; } }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = CoreResources.WallpapersViewTitle;
            SetContentView(Resource.Layout.activity_wallpapers);

            // Built from the application context, so the shared loader holds no reference to this
            // activity.
            if (s_imageLoader == null)
                s_imageLoader = new ImageLoader(Volley.NewRequestQueue(Application.Context), new BitmapLruCache());

            var adapter = new WallpapersAdapter(this, WallpapersViewModel);
            var grid = (GridView) FindViewById(Resource.Id.wallpapers_grid);
            grid.Adapter = adapter;
            // Grid positions equal indices into Items, because the adapter puts all items before
            // the loading cell.
            grid.ItemClick += (sender, args) =>
            {
                // The loading cell after the items is not a verse.
                if (args.Position < adapter.ItemCount)
                    WallpapersViewModel.SelectItemCommand.Execute(WallpapersViewModel.Items[args.Position]);
            };
            WallpapersViewModel.PropertyChanged += (sender, args) =>
            {
                // Either change can alter Count: Items changes the number of item cells, and
                // IsLoading adds or removes the loading cell.
                if (NotifyPropertyChangedUtility.HasChanged(args, nameof(WallpapersViewModel.Items)) || NotifyPropertyChangedUtility.HasChanged(args, nameof(WallpapersViewModel.IsLoading)))
                    adapter.NotifyDataSetChanged();
            };

            // The list loads once it knows its thumbnail size.
            var lengthConverter = LengthConverter.Instance;
            // Set last, after the adapter and the change handler are attached, so changes raised
            // by the load reach the grid.
            WallpapersViewModel.ThumbnailSize = new Size(lengthConverter.ScaleDipToPx(c_cellWidthDip), lengthConverter.ScaleDipToPx(c_cellHeightDip));
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.wallpapers_menu, menu);
            menu.FindItem(Resource.Id.action_all_verses).SetTitle(CoreResources.WallpapersMenuFilterAnySize);
            menu.FindItem(Resource.Id.action_only_verses_with_wallpaper).SetTitle(CoreResources.WallpapersMenuFilterFitsMyDevice);
            // The whole filter group is hidden when the view model does not offer the filter.
            menu.SetGroupVisible(Resource.Id.action_group_wallpapers, WallpapersViewModel.ShowOptionToOnlyListVersesWithWallpapers);
            // The checked item reflects the current filter at the time the menu is built.
            menu.FindItem(WallpapersViewModel.OnlyListVersesWithWallpapers ? Resource.Id.action_only_verses_with_wallpaper : Resource.Id.action_all_verses).SetChecked(true);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_all_verses:
                case Resource.Id.action_only_verses_with_wallpaper:
                    // Both filter items arrive here: the check mark moves to the tapped item, and
                    // the filter becomes true only for the fits-my-device item.
                    item.SetChecked(true);
                    WallpapersViewModel.OnlyListVersesWithWallpapers = item.ItemId == Resource.Id.action_only_verses_with_wallpaper;
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// A thumbnail cell per item, then a loading cell while more are loading; sections are the
        /// view model's books.
        /// </summary>
        sealed class WallpapersAdapter : BaseAdapter, ISectionIndexer
        {
            readonly Activity m_activity;
            readonly WallpapersViewModel m_viewModel;

            public WallpapersAdapter(Activity activity, WallpapersViewModel viewModel)
            {
                m_activity = activity;
                m_viewModel = viewModel;
            }

            /// <summary>
            /// Zero while Items is null, so the grid then shows at most the loading cell.
            /// </summary>
            public int ItemCount => m_viewModel.Items?.Count ?? 0;

            /// <summary>
            /// For example, 30 items while loading gives 31 cells, and the loading cell sits at
            /// position 30.
            /// </summary>
            public override int Count => ItemCount + (m_viewModel.IsLoading ? 1 : 0);

            /// <summary>
            /// Cells read their data from the view model by position, so no Java object is handed
            /// out.
            /// </summary>
            public override Java.Lang.Object GetItem(int position) => null;

            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // The loading cell is inflated fresh each time; if it is later recycled into an
                // item position, it fails the cast below and a thumbnail cell is inflated instead.
                if (position >= ItemCount)
                    return m_activity.LayoutInflater.Inflate(Resource.Layout.wallpaper_cell_loading, parent, false);

                var cell = convertView as WallpaperThumbnailNetworkImageView ?? (WallpaperThumbnailNetworkImageView) m_activity.LayoutInflater.Inflate(Resource.Layout.wallpaper_cell_image, parent, false);
                // The placeholder shows until the loader delivers the image for the new URL.
                cell.SetDefaultImageResId(Resource.Drawable.wallpaper_placeholder);
                // A recycled cell is given the URL for its new position, and the image is fetched
                // through the shared loader and cache.
                cell.SetImageUrl(m_viewModel.Items[position].ThumbnailImageUrl, s_imageLoader);
                return cell;
            }

            public Java.Lang.Object[] GetSections() => m_viewModel.SectionTitles.Select(x => (Java.Lang.Object) new Java.Lang.String(x)).ToArray();

            /// <summary>
            /// Maps a section to the position of its first item, as worked out by the view model.
            /// </summary>
            public int GetPositionForSection(int sectionIndex) => m_viewModel.FirstItemInSection(sectionIndex);

            /// <summary>
            /// The loading cell belongs to no section, so it gets -1.
            /// </summary>
            public int GetSectionForPosition(int position) => position < ItemCount ? m_viewModel.SectionForItem(position) : -1;
        }
    }
}
