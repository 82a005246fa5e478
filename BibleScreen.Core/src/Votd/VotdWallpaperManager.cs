/*
 * Keeps one app-wide observable list of verses for the wallpaper browser and loads it page by page
 * through VotdClient. Changing DesiredWallpaperListSize or OnlyListVersesWithWallpapers cancels
 * any load in progress and starts a new one. LoadWallpaperList pulls pages on a worker thread
 * until no next token comes back, a page fails, or the load is cancelled, then sets either the
 * loaded flag or the error flag. FindBestFileForDesiredSize separately picks the image file of a
 * verse closest to a target size.
 */
using Cirrious.CrossCore;
using JetBrains.Annotations;
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BibleScreen.Core.Services;
using BibleScreen.Core.Util;
using Libronix.Utility.Logging;
using Libronix.Utility.Net;
using System.Collections.Specialized;
using Cirrious.MvvmCross.ViewModels;
using Lorvinix.Mobile;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.Votd
{
    public sealed class VotdWallpaperManager : ExpressionNotifyPropertyChangedBase
    {
        /// <summary>
        /// Built on first access, which resolves IWallpaperService and UserSettings from the
        /// container, so both must be registered by then.
        /// </summary>
        public static VotdWallpaperManager Instance => s_instance ?? (s_instance = new VotdWallpaperManager());

        public Size DesiredWallpaperListSize
        {
            get { return m_desiredWallpaperListSize; }
            // Only a real change triggers a reload, and no load starts while the size is empty.
            set { if (SetPropertyField(() => DesiredWallpaperListSize, value, ref m_desiredWallpaperListSize)) ReloadWallpaperList(); }
        }

        public bool ShowOptionToOnlyListVersesWithWallpapers => m_wallpaperService.IsSupported();

        public bool OnlyListVersesWithWallpapers
        {
            get { return m_onlyListVersesWithWallpapers; }
            set
            {
                // Without wallpaper support the value stays false, which the constructor also
                // enforces, and nothing is saved.
                if (!m_wallpaperService.IsSupported())
                    return;

                if (SetPropertyField(() => OnlyListVersesWithWallpapers, value, ref m_onlyListVersesWithWallpapers))
                {
                    m_userSettings.SetBoolValue(c_userSettingOnlyListVersesWithWallpapers, m_onlyListVersesWithWallpapers);
                    ReloadWallpaperList();
                }
            }
        }

        public ReadOnlyCollection<VotdVerseDto> WallpaperList
        {
            get { return m_readOnlyWallpaperList; }
            private set { throw new InvalidOperationException(); }
        }

        public ICommand LoadWallpaperListCommand => m_loadWallpaperListCommand ?? (m_loadWallpaperListCommand = new MvxCommand(() => { LoadWallpaperList(); }));

        public async Task LoadWallpaperList()
        {
            // Returns at once if the list is loaded, a load is running, or no size is set yet;
            // ReloadWallpaperList clears the loaded flag so that a reload can get past this check.
            if (m_hasLoadedWallpaperList || m_isLoadingWallpaperList || m_desiredWallpaperListSize.IsEmpty)
                return;

            IsLoadingWallpaperList = true;
            HasErrorLoadingWallpaperList = false;

            var thumbnailSize = m_desiredWallpaperListSize;
            Size? wallpaperSize = null;
            if (m_onlyListVersesWithWallpapers && m_wallpaperService.IsSupported())
            {
                wallpaperSize = m_wallpaperService.GetMinimumSize();
                // The device minimum is relaxed to 90 percent on each side, so a 1080×1920 minimum
                // becomes a 972×1728 filter.
                wallpaperSize = GetMinimumWallpaperFilterSize(wallpaperSize.Value);
            }

            VotdVersesDto response = null;
            string nextToken = null;
            // Each load gets its own token source, and a later reload cancels it through the
            // shared field while this method keeps checking its local copy.
            var cancellationSource = new CancellationTokenSource();
            m_loadWallpaperListCancellationSource = cancellationSource;
            // The list is emptied before the first page arrives, so observers see it empty during
            // a load.
            m_wallpaperList.Clear();
            do
            {
                response = await Task.Run(() =>
                {
                    try
                    {
                        // A service error becomes a null page, which ends the loop.
                        return m_client.GetBibleScreenWallpaperList(thumbnailSize, wallpaperSize, nextToken).OK;
                    }
                    catch (WebServiceException ex)
                    {
                        Log.Error("Couldn't load wallpaper list: {0}", ex);
                        return null;
                    }
                }, cancellationSource.Token);

                // Pages that arrive after cancellation are dropped so they cannot mix into the
                // list of the load that replaced this one.
                if (response != null && !cancellationSource.IsCancellationRequested)
                    m_wallpaperList.AddRange(response.Items);
                nextToken = response?.Next;
            } while (!cancellationSource.IsCancellationRequested && response != null && nextToken != null);

            // A cancelled load leaves state to the load that replaced it; an empty result or a
            // failed page, the first or a later one, is reported as an error.
            if (!cancellationSource.IsCancellationRequested)
            {
                m_loadWallpaperListCancellationSource = null;
                // Pages fetched before a later one failed stay in the list even though the error
                // flag is set.
                if (m_wallpaperList.Count != 0 && response != null)
                    HasLoadedWallpaperList = true;
                else
                    HasErrorLoadingWallpaperList = true;
                IsLoadingWallpaperList = false;
            }
        }

        public bool IsLoadingWallpaperList
        {
            get { return m_isLoadingWallpaperList; }
            private set { SetPropertyField(() => IsLoadingWallpaperList, value, ref m_isLoadingWallpaperList); }
        }

        public bool HasErrorLoadingWallpaperList
        {
            get { return m_hasErrorLoadingWallpaperList; }
            private set { SetPropertyField(() => HasErrorLoadingWallpaperList, value, ref m_hasErrorLoadingWallpaperList); }
        }

        public bool HasLoadedWallpaperList
        {
            get { return m_hasLoadedWallpaperList; }
            private set { SetPropertyField(() => HasLoadedWallpaperList, value, ref m_hasLoadedWallpaperList); }
        }

        /// <summary>
        /// Skips files without width or height, then orders the rest: files whose orientation
        /// matches the target come first, then, if a minimum is given, files meeting it on both
        /// sides, then the smallest sum of width and height differences, then the smaller area. For
        /// a 1080×1920 target, a 1000×2000 file (80+80=160) beats a 1920×1080 one on orientation.
        /// Returns null when no file has both dimensions.
        /// </summary>
        public static VotdFileDto FindBestFileForDesiredSize(VotdVerseDto verse, Size desiredSize, Size? minimumSize = null)
        {
            var files = verse.Files
                .Where(x => x.Width != null && x.Height != null)
                .OrderBy(x => !(desiredSize.Width > desiredSize.Height ? x.Width > x.Height : desiredSize.Width < desiredSize.Height ? x.Width < x.Height : x.Width == x.Height));
            if (minimumSize != null)
                files = files.ThenBy(x => !(x.Width >= minimumSize.Value.Width && x.Height >= minimumSize.Value.Height));
            return files
                .ThenBy(x => Math.Abs(x.Width.Value - desiredSize.Width) + Math.Abs(x.Height.Value - desiredSize.Height))
                .ThenBy(x => x.Width * x.Height)
                .FirstOrDefault();
        }

        private const string c_userSettingOnlyListVersesWithWallpapers = "OnlyListVersesWithWallpapers";

        private static readonly Logger Log = LogManager.GetLogger(typeof(VotdWallpaperManager).Name);

        private static VotdWallpaperManager s_instance;

        /// <summary>
        /// Reads the saved filter choice, and turns it off and saves false when the device cannot
        /// set wallpapers.
        /// </summary>
        private VotdWallpaperManager()
        {
            m_wallpaperList = new ObservableCollectionEx<VotdVerseDto>();
            m_readOnlyWallpaperList = new ReadOnlyObservableCollection<VotdVerseDto>(m_wallpaperList);
            // Forwards every add, remove or reset of the backing list as a WallpaperList property
            // change.
            m_wallpaperList.CollectionChanged += WallpaperList_CollectionChanged;

            m_client = new VotdClient();
            m_wallpaperService = Mvx.Resolve<IWallpaperService>();
            m_userSettings = Mvx.Resolve<UserSettings>();

            m_onlyListVersesWithWallpapers = m_userSettings.GetBoolValue(c_userSettingOnlyListVersesWithWallpapers, false);
            if (!m_wallpaperService.IsSupported() && m_onlyListVersesWithWallpapers)
            {
                m_onlyListVersesWithWallpapers = false;
                m_userSettings.SetBoolValue(c_userSettingOnlyListVersesWithWallpapers, false);
            }
        }

        /// <summary>
        /// Started from property setters without being awaited; it cancels the running load and
        /// clears the loaded flag so that LoadWallpaperList starts over with the new settings.
        /// </summary>
        private async void ReloadWallpaperList()
        {
            CancelLoadingWallpaperList();
            HasLoadedWallpaperList = false;
            await LoadWallpaperList();
        }

        private void CancelLoadingWallpaperList()
        {
            // Only a running load has a token source; clearing IsLoadingWallpaperList lets the new
            // load pass its guard, and the cancelled load then skips its final state updates.
            if (m_isLoadingWallpaperList)
            {
                IsLoadingWallpaperList = false;
                m_loadWallpaperListCancellationSource.Cancel();
                m_loadWallpaperListCancellationSource = null;
            }
        }

        private void WallpaperList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(() => WallpaperList);
        }

        private static Size GetMinimumWallpaperFilterSize(Size wallpaperSize)
        {
            return new Size((int) (wallpaperSize.Width * .9f), (int) (wallpaperSize.Height * .9f));
        }

        private readonly VotdClient m_client;
        private readonly IWallpaperService m_wallpaperService;
        private readonly UserSettings m_userSettings;

        private MvxCommand m_loadWallpaperListCommand;
        private CancellationTokenSource m_loadWallpaperListCancellationSource;
        private readonly ObservableCollectionEx<VotdVerseDto> m_wallpaperList;
        private readonly ReadOnlyObservableCollection<VotdVerseDto> m_readOnlyWallpaperList;
        private Size m_desiredWallpaperListSize;
        private bool m_isLoadingWallpaperList, m_hasLoadedWallpaperList, m_hasErrorLoadingWallpaperList;
        private bool m_onlyListVersesWithWallpapers;
    }
}
