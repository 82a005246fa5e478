/*
 * Fetches one verse-of-the-day record, offers its image files as selectable sizes tagged with
 * sharing targets, downloads the selected file's bytes with progress, and can pass those bytes to
 * the wallpaper service. Init builds the size list, subscribes to selection changes and calls
 * Load, which runs LoadVerse and then LoadWallpaper. The first 10 percent of progress covers the
 * verse request and DownloadFile fills the rest. The cancellation token source also serves as the
 * "download running" flag: a selection change cancels it and starts a fresh download.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BibleScreen.Core.Services;
using BibleScreen.Core.Votd;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Net;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public sealed class WallpaperViewModel : ViewModelBase
    {
        /// <summary>
        /// Upper bound on each Read call. The last call asks only for the bytes still missing from
        /// the buffer.
        /// </summary>
        private const int c_byteChunkSize = 8192;
        /// <summary>
        /// Progress shown once the verse has loaded. DownloadFile spreads the remaining 90 percent
        /// over the image bytes.
        /// </summary>
        private const int c_downloadVersePercent = 10;
        /// <summary>
        /// LoadVerse compares width plus height against twice this value. For example, 1920x1080
        /// sums to 3000, which is over 2000, so a file near 1000x1000 is chosen for the first
        /// selection instead.
        /// </summary>
        private const int c_maxInitialImageDimension = 1000;

        private static readonly Libronix.Utility.Logging.Logger Log = Libronix.Utility.Logging.LogManager.GetLogger(typeof(WallpaperViewModel).Name);

        private readonly IWallpaperService m_wallpaperService;
        private readonly VotdClient m_client;
        /// <summary>
        /// Index 0 holds the "Wallpaper" entry only when the service is supported, and
        /// GetWallpaperSizes relies on that position.
        /// </summary>
        private readonly ReadOnlyCollection<SizeInfo> m_sizeLabels;

        /// <summary>
        /// Non-null while a wallpaper download is running, and CanLoadWallpaper refuses a new load
        /// until it is cleared.
        /// </summary>
        private CancellationTokenSource m_wallpaperCancellationTokenSource;

        private string m_title;
        private string m_verseId;
        private VotdVerseDto m_verseDto;
        private MvxCommand m_loadCommand;
        private MvxCommand m_setWallpaperCommand;
        private byte[] m_bitmapBytes;
        private int m_downloadProgress;
        private bool m_hasError;
        private bool m_isWorking;
        private WallpaperSizesViewModel m_wallpaperSizes;

        public WallpaperViewModel(IWallpaperService wallpaperService)
        {
            m_wallpaperService = wallpaperService;
            m_client = new VotdClient();
            // Pinterest's minimum height of 0 places no limit on height. Tumblr uses the
            // single-size constructor, so its minimum equals its desired size.
            var sizeLabels = new List<SizeInfo>
            {
                new SizeInfo(new Size(1200, 627), new Size(843, 504), "Facebook"),
                new SizeInfo(new Size(640, 480), new Size(280, 150), "Twitter"),
                new SizeInfo(new Size(750, 563), new Size(750, 0), "Pinterest"),
                new SizeInfo(new Size(640, 480), new Size(100, 120), "Google+"),
                new SizeInfo(new Size(500, 700), "Tumblr"),
            };

            // Inserted at the front so GetWallpaperSizes can recognise it by index.
            if (m_wallpaperService.IsSupported())
                sizeLabels.Insert(0, new SizeInfo(m_wallpaperService.GetDesiredSize(), m_wallpaperService.GetMinimumSize(), "Wallpaper"));

            m_sizeLabels = sizeLabels.AsReadOnly();
        }

        public void Init(string verseId, string title)
        {
            m_title = title;
            if (StringUtility.IsNullOrEmpty(m_title))
                m_title = Properties.Resources.WallpapersViewTitle;
            m_verseId = verseId;
            m_wallpaperSizes = new WallpaperSizesViewModel();
            // Reloads the image whenever the selected size changes.
            m_wallpaperSizes.WeakSubscribe(() => m_wallpaperSizes.SelectedItem, async (sender, args) =>
            {
                // Selection changes before the verse arrives are ignored, since no file list
                // exists yet.
                if (m_verseDto != null)
                {
                    if (m_wallpaperCancellationTokenSource != null)
                    {
                        // Cancels the running download and clears the source so CanLoadWallpaper
                        // lets the new load start. The old task sees the token and returns without
                        // touching shared state.
                        m_wallpaperCancellationTokenSource.Cancel();
                        m_wallpaperCancellationTokenSource = null;
                    }

                    // While a download started here is running, the LoadWallpaper call in Load is
                    // skipped, so at most one download runs at a time.
                    await LoadWallpaper();
                }
            });

            Load();
        }

        public string VerseId
        {
            get { return m_verseId; }
        }

        public string Title
        {
            get { return m_title; }
        }

        public bool IsWorking
        {
            get { return m_isWorking; }
            private set { SetPropertyField(() => IsWorking, value, ref m_isWorking); }
        }

        public int DownloadProgress
        {
            get { return m_downloadProgress; }
            private set { SetPropertyField(() => DownloadProgress, value, ref m_downloadProgress); }
        }

        public bool HasError
        {
            get { return m_hasError; }
            private set { SetPropertyField(() => HasError, value, ref m_hasError); }
        }

        public byte[] BitmapBytes
        {
            get { return m_bitmapBytes; }
            private set { SetPropertyField(() => BitmapBytes, value, ref m_bitmapBytes); }
        }

        public string ShareSubject
        {
            get { return string.Format("Great Bible Art! {0}", Title); }
        }

        public string ShareText
        {
            get { return string.Format("Great Bible Art! {0} from Biblia.com.", Title); }
        }

        public string ShareUrl
        {
            get
            {
                if (m_verseDto == null)
                    return null;

                // Sorts URIs containing "biblia.com" first, and among ties those containing
                // "verseoftheday" first. For example, "x/verseoftheday" and "biblia.com/y" come
                // out with the biblia URI first.
                var comparer = ComparisonUtility.CreateComparer<string>(
                    (x, y) => CompareByContains(x, y, "biblia.com"),
                    (x, y) => CompareByContains(x, y, "verseoftheday"));
                // Gives null when the verse has no non-null share URIs.
                return m_verseDto.ShareUris.WhereNotNull().Select(x => x.AbsoluteUri).Order(comparer).FirstOrDefault();
            }
        }

        public string ImageUrl
        {
            get { return WallpaperFile.IfNotNull(x => x.Uri); }
        }

        public VotdFileDto WallpaperFile
        {
            get
            {
                // Stays null until both a verse and a selection exist.
                if (m_wallpaperSizes.SelectedItem == null || m_verseDto == null)
                    return null;
                var wallpaperSize = m_wallpaperSizes.SelectedItem.Size;
                // The selectable sizes are built from these same files' dimensions, so the
                // selected size is matched back to one of them.
                return m_verseDto.Files.First(x => x.Width == wallpaperSize.Width && x.Height == wallpaperSize.Height);
            }
        }

        public WallpaperSizesViewModel WallpaperSizes
        {
            get { return m_wallpaperSizes; }
        }

        public bool SupportsSettingWallpapers
        {
            get { return m_wallpaperService.IsSupported(); }
        }

        public ICommand SetWallpaperCommand
        {
            // Created on first access. Its can-execute check needs downloaded bytes.
            get { return m_setWallpaperCommand ?? (m_setWallpaperCommand = new MvxCommand(SetWallpaper, CanSetWallpaper)); }
        }

        public ICommand LoadCommand
        {
            get { return m_loadCommand ?? (m_loadCommand = new MvxCommand(Load)); }
        }

        private bool CanSetWallpaper()
        {
            return m_wallpaperService.IsSupported() && BitmapBytes != null;
        }

        private void SetWallpaper()
        {
            if (CanSetWallpaper())
                m_wallpaperService.SetWallpaper(BitmapBytes);
        }

        /// <summary>
        /// The verse must load first, because LoadWallpaper needs m_verseDto to pick a file.
        /// </summary>
        private async void Load()
        {
            await LoadVerse();
            await LoadWallpaper();
        }

        private bool CanLoadVerse()
        {
            // Once a verse has loaded, later calls do nothing, so LoadCommand only retries after a
            // failure. The IsWorking check also blocks re-entry while a load is running.
            return m_verseDto == null && m_isWorking == false;
        }

        private async Task LoadVerse()
        {
            if (CanLoadVerse())
            {
                IsWorking = true;
                HasError = false;
                DownloadProgress = 0;
                var verse = await Task.Run(() =>
                {
                    VotdVerseDto loadedVerse;
                    try
                    {
                        Log.Debug("Loading verse");
                        // When wallpapers are unsupported, Size.Empty is sent as the size. Only
                        // the first returned item is used.
                        loadedVerse = m_client.GetBibleScreenVerse(m_verseId, m_wallpaperService.IsSupported() ? m_wallpaperService.GetDesiredSize() : Size.Empty).OK.IfNotNull(x => x.Items).FirstOrDefault();
                    }
                    catch (WebServiceException e)
                    {
                        Log.Error("Couldn't load verse id {0}: {1}", m_verseId, e);
                        return null;
                    }

                    if (loadedVerse == null)
                    {
                        Log.Error("Null verse for id {0}", m_verseId);
                        return null;
                    }

                    // An empty file list counts as a failure, because Files[0] is read below.
                    if (loadedVerse.Files.Count == 0)
                    {
                        Log.Error("Empty file list for id {0}", m_verseId);
                        return null;
                    }

                    return loadedVerse;
                });

                if (verse != null)
                {
                    Log.Debug("Loaded verse");
                    m_verseDto = verse;
                    DownloadProgress = c_downloadVersePercent;
                    m_wallpaperSizes.SetItems(GetWallpaperSizes());
                    // The first file is the initial choice unless wallpapers are unsupported or it
                    // exceeds the size threshold.
                    var wallpaperFile = m_verseDto.Files[0];
                    if (!m_wallpaperService.IsSupported() || wallpaperFile.Height + wallpaperFile.Width > 2 * c_maxInitialImageDimension)
                        wallpaperFile = VotdWallpaperManager.FindBestFileForDesiredSize(m_verseDto, new Size(c_maxInitialImageDimension, c_maxInitialImageDimension));
                    // FindIndex gives -1 if no listed size matches the chosen file.
                    m_wallpaperSizes.SelectedItemIndex = m_wallpaperSizes.Items.FindIndex(x => x.Size.Width == wallpaperFile.Width && x.Size.Height == wallpaperFile.Height);
                }
                else
                {
                    HasError = true;
                }

                IsWorking = false;
            }
        }

        /// <summary>
        /// Builds one entry per distinct file size. Each entry carries the labels of every target
        /// whose best file has that size, and the entries are ordered from largest to smallest
        /// area. A size no target picked gets an empty label sequence, because a lookup returns an
        /// empty sequence for a missing key.
        /// </summary>
        private ReadOnlyCollection<WallpaperSize> GetWallpaperSizes()
        {
            var desiredSizes = m_verseDto.Files.Select(x => new Size(x.Width ?? 0, x.Height ?? 0)).Distinct().ToReadOnlyCollection();
            var sizeLabels = m_sizeLabels.ToLookup(x =>
            {
                // The wallpaper entry maps to the first file, matching the default selection in
                // LoadVerse. Every other target maps to the best file for its desired and minimum
                // sizes.
                var file = m_wallpaperService.IsSupported() && x == m_sizeLabels[0] ? m_verseDto.Files[0] : VotdWallpaperManager.FindBestFileForDesiredSize(m_verseDto, x.DesiredSize, x.MinimumSize);
                return new Size(file.Width ?? 0, file.Height ?? 0);
            }, x => x.Label);
            return desiredSizes.Select(x => new WallpaperSize(x, sizeLabels[x])).OrderByDescending(x => x.Size.Width * x.Size.Height).ToReadOnlyCollection();
        }

        private bool CanLoadWallpaper()
        {
            return m_verseDto != null && m_wallpaperCancellationTokenSource == null;
        }

        private async Task LoadWallpaper()
        {
            if (CanLoadWallpaper())
            {
                IsWorking = true;
                HasError = false;
                // Clearing the bytes makes CanSetWallpaper false until the new image arrives.
                BitmapBytes = null;
                DownloadProgress = c_downloadVersePercent;
                m_wallpaperCancellationTokenSource = new CancellationTokenSource();
                var token = m_wallpaperCancellationTokenSource.Token;
                // Captured before the background task starts, so a later selection change cannot
                // alter which file this task downloads.
                var wallpaperFile = WallpaperFile;
                byte[] bytes;
                try
                {
                    bytes = await Task.Run(() => DownloadFile(wallpaperFile, token));
                }
                catch (OperationCanceledException)
                {
                    Log.Debug("Loading bitmap task was cancelled");
                    return;
                }

                // Cancellation can arrive after the last chunk is read. Returning here keeps a
                // stale image from replacing state, and leaves the token source, which may now
                // belong to a newer load, untouched.
                if (token.IsCancellationRequested)
                {
                    Log.Debug("Loaded bitmap was cancelled");
                    return;
                }

                Log.Debug("Loaded bitmap");
                // Cleared only after confirming the load was not cancelled, which lets the next
                // selection change start a download.
                m_wallpaperCancellationTokenSource = null;

                if (bytes != null)
                {
                    BitmapBytes = bytes;
                }
                else
                {
                    HasError = true;
                }

                IsWorking = false;
            }
        }

        private byte[] DownloadFile(VotdFileDto file, CancellationToken token)
        {
            // The starting progress is read once. For example, starting at 10 leaves 90, and 4096
            // of 8192 bytes gives 10 + 45 = 55.
            int percentRemaining = 100 - m_downloadProgress;
            Log.Debug("Loading bitmap: {0}", file.Uri);
            try
            {
                // The buffer is sized from the file's advertised byte count. Reading stops when
                // the buffer is full or the stream ends, whichever comes first, and the buffer is
                // returned as it stands.
                var bitmapBytes = new byte[file.ByteCount];
                using (var response = WebRequest.CreateHttp(file.Uri).GetHttpResponse())
                using (var responseStream = response.GetResponseStream())
                {
                    // Checked before any bytes are read, so a cancellation during the request ends
                    // the task early.
                    token.ThrowIfCancellationRequested();

                    int bytesRead;
                    int totalBytesRead = 0;
                    while (totalBytesRead < bitmapBytes.Length && (bytesRead = responseStream.Read(bitmapBytes, totalBytesRead, Math.Min(c_byteChunkSize, bitmapBytes.Length - totalBytesRead))) != 0)
                    {
                        // Cancellation throws OperationCanceledException, which LoadWallpaper
                        // catches. Only web and I/O errors become a null result.
                        token.ThrowIfCancellationRequested();
                        totalBytesRead += bytesRead;
                        int percent = (100 - percentRemaining + (int) (percentRemaining * totalBytesRead / (double) bitmapBytes.Length));
                        Log.Debug("Download progress: {0}", percent);
                        DownloadProgress = percent;
                    }
                }
                return bitmapBytes;
            }
            catch (WebException e)
            {
                Log.Warn("Error downloading wallpaper id {0}, uri {1}: {2}", m_verseId, file.Uri, e);
                return null;
            }
            catch (IOException e)
            {
                Log.Warn("Error downloading wallpaper id {0}, uri {1}: {2}", m_verseId, file.Uri, e);
                return null;
            }
        }

        /// <summary>
        /// Returns -1 when only x contains the text and 1 when only y does, so matching strings
        /// sort first. Both or neither give 0, which leaves the order to the next comparer.
        /// </summary>
        private static int CompareByContains(string x, string y, string str)
        {
            if (x.Contains(str))
                return y.Contains(str) ? 0 : -1;
            return y.Contains(str) ? 1 : 0;
        }

        /// <summary>
        /// One sharing target. Its desired and minimum sizes are passed to
        /// FindBestFileForDesiredSize to find the file used for its label.
        /// </summary>
        private class SizeInfo
        {
            private readonly Size m_desiredSize;
            private readonly Size m_minimumSize;
            private readonly string m_label;

            public SizeInfo(Size desired, Size minimum, string label)
            {
                m_desiredSize = desired;
                m_minimumSize = minimum;
                m_label = label;
            }

            /// <summary>
            /// Uses the desired size as the minimum as well.
            /// </summary>
            public SizeInfo(Size desired, string label)
            {
                m_desiredSize = desired;
                m_minimumSize = desired;
                m_label = label;
            }

            public Size DesiredSize
            {
                get { return m_desiredSize; }
            }

            public Size MinimumSize
            {
                get { return m_minimumSize; }
            }

            public string Label
            {
                get { return m_label; }
            }
        }
    }
}
