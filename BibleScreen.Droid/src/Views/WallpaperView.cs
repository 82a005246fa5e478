/*
 * Shows one verse's wallpaper from the view model's BitmapBytes. The image is redrawn whenever
 * that property changes, and a placeholder is shown while the bytes are null. The options menu
 * offers setting the wallpaper (visible only when the view model supports it), a size list and
 * sharing. Picking a size only writes the chosen index to the view model's size list. Sharing
 * decodes the current bytes, writes them to a file in the cache folder and sends that file with a
 * send intent.
 */
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using BibleScreen.Core.ViewModels;
using BibleScreen.Droid.Util;
using Cirrious.MvvmCross.Droid.Views;
using Libronix.Utility;
using CoreResources = BibleScreen.Core.Properties.Resources;

namespace BibleScreen.Droid.Views
{
    /// <summary>
    /// One verse's picture as it downloads, with its sizes, Set as wallpaper and Share.
    /// </summary>
    [Activity(Label = "@string/app_name")]
    public class WallpaperView : MvxActivity
    {
        /// <summary>
        /// Looked up once in OnCreate and reused by every ShowBitmap call.
        /// </summary>
        ImageView m_image;

        protected WallpaperViewModel WallpaperViewModel { get { return (WallpaperViewModel) ViewModel; } }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Title = WallpaperViewModel.Title;
            SetContentView(Resource.Layout.activity_wallpaper);

            m_image = (ImageView) FindViewById(Resource.Id.wallpaper_image);
            // Only BitmapBytes changes redraw the image; changes to other properties are ignored.
            WallpaperViewModel.PropertyChanged += (sender, args) =>
            {
                if (NotifyPropertyChangedUtility.HasChanged(args, nameof(WallpaperViewModel.BitmapBytes)))
                    ShowBitmap();
            };
            // Draws the current state once, because the handler above only fires on later changes;
            // if the bytes are not there yet, this shows the placeholder.
            ShowBitmap();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.wallpaper_menu, menu);
            // Visibility is read when the menu is built, so the item follows
            // SupportsSettingWallpapers as it was at that moment.
            menu.FindItem(Resource.Id.action_set_wallpaper).SetTitle(CoreResources.WallpaperActionSetAsWallpaper).SetVisible(WallpaperViewModel.SupportsSettingWallpapers);
            menu.FindItem(Resource.Id.action_wallpaper_sizes).SetTitle(CoreResources.WallpaperActionSizes);
            menu.FindItem(Resource.Id.action_share).SetTitle(CoreResources.MainActionShare);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_set_wallpaper:
                    // When CanExecute is false nothing runs, but the tap is still reported as
                    // handled.
                    if (WallpaperViewModel.SetWallpaperCommand.CanExecute(null))
                        WallpaperViewModel.SetWallpaperCommand.Execute(null);
                    return true;
                case Resource.Id.action_wallpaper_sizes:
                    ShowSizes();
                    return true;
                case Resource.Id.action_share:
                    Share();
                    return true;
            }
            // Other items, such as the up button, fall through to the base handling.
            return base.OnOptionsItemSelected(item);
        }

        void ShowBitmap()
        {
            var bytes = WallpaperViewModel.BitmapBytes;
            if (bytes != null)
                m_image.SetImageBitmap(BitmapUtility.CreateFromBytes(bytes, new BitmapFactory.Options()));
            else
                m_image.SetImageResource(Resource.Drawable.wallpaper_placeholder);
        }

        /// <summary>
        /// Lists the sizes, each with what it suits ("1200×627 (Facebook)"); the pick downloads that size.
        /// </summary>
        void ShowSizes()
        {
            // No dialog is shown until the size list has been loaded.
            var sizes = WallpaperViewModel.WallpaperSizes.Items;
            if (sizes == null)
                return;
            // Rows keep the order of Items, so args.Which (the tapped row) is a valid
            // SelectedItemIndex; a null or empty label leaves off the part in parentheses.
            new AlertDialog.Builder(this)
                .SetTitle(CoreResources.WallpaperActionSizes)
                .SetItems(sizes.Select(x => StringUtility.IsNullOrEmpty(x.Label) ? x.SizeText : x.SizeText + " (" + x.Label + ")").ToArray(), (sender, args) => WallpaperViewModel.WallpaperSizes.SelectedItemIndex = args.Which)
                .Create()
                .Show();
        }

        /// <summary>
        /// Shares the picture as a file of the app's file provider, with the subject, text and link.
        /// </summary>
        void Share()
        {
            var bytes = WallpaperViewModel.BitmapBytes;
            // There is nothing to share until the bytes have arrived.
            if (bytes == null)
                return;
            // CreateDirectory also returns the folder when it already exists, so repeated shares
            // reuse it.
            var folder = Directory.CreateDirectory(System.IO.Path.Combine(CacheDir.Path, "wallpapers")).FullName;
            // The file is named by verse id, so sharing the same verse again overwrites the
            // earlier file.
            var path = System.IO.Path.Combine(folder, WallpaperViewModel.VerseId + ".png");
            BitmapUtility.SaveBitmapToFile(BitmapUtility.CreateFromBytes(bytes, new BitmapFactory.Options()), path);

            var intent = new Intent(Intent.ActionSend);
            intent.SetType("image/png");
            intent.PutExtra(Intent.ExtraSubject, WallpaperViewModel.ShareSubject);
            // The text and the link go into one extra, joined by a space.
            intent.PutExtra(Intent.ExtraText, WallpaperViewModel.ShareText + " " + WallpaperViewModel.ShareUrl);
            // The file must already be written at this point, because it is attached to the intent
            // before the activity starts.
            WallpaperShareUtility.ShareFileInIntent(intent, new Java.IO.File(path));
            StartActivity(intent);
        }
    }
}
