/*
 * Presents the shared wallpaper manager's verse wallpapers as a list grouped by Bible book. The
 * constructor weak-subscribes to manager properties, so changes to loading state, error state, the
 * filter flag and the thumbnail size raise this view model's matching notifications, and a new
 * wallpaper list rebuilds Items. Init shows an already-loaded list at once and then asks the
 * manager to load again, and LoadCommand runs the same load. Section lookups match each item's
 * reference text against full book names by prefix, so the order of the section table defines
 * section indices.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using BibleScreen.Core.Votd;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public sealed class WallpapersViewModel : ListViewModelBase<WallpaperItem>
    {
        public WallpapersViewModel() : base(null)
        {
            m_manager = VotdWallpaperManager.Instance;
            // Weak subscriptions let the singleton manager notify this view model without its
            // handler list keeping the view model reachable.
            m_manager.WeakSubscribe(
                () => m_manager.IsLoadingWallpaperList,
                (sender, args) => RaisePropertyChanged(() => IsLoading));
            m_manager.WeakSubscribe(
                () => m_manager.HasErrorLoadingWallpaperList,
                (sender, args) => RaisePropertyChanged(() => HasError));
            m_manager.WeakSubscribe(
                () => m_manager.OnlyListVersesWithWallpapers,
                (sender, args) => RaisePropertyChanged(() => OnlyListVersesWithWallpapers));
            m_manager.WeakSubscribe(
                () => m_manager.DesiredWallpaperListSize,
                (sender, args) => RaisePropertyChanged(() => ThumbnailSize));
            // A new wallpaper list is not forwarded as a property change; it replaces Items
            // wholesale through UpdateItems.
            m_manager.WeakSubscribe(
                () => m_manager.WallpaperList,
                (sender, args) => UpdateItems());
        }

        public async void Init()
        {
            // Filling Items from the cached list first keeps the view from sitting empty while the
            // reload runs; if the reload changes WallpaperList, the subscription above rebuilds
            // Items again.
            if (m_manager.HasLoadedWallpaperList)
                UpdateItems();
            await m_manager.LoadWallpaperList();
        }

        public bool IsLoading { get { return m_manager.IsLoadingWallpaperList; } }

        public bool HasError { get { return m_manager.HasErrorLoadingWallpaperList; } }

        public bool ShowOptionToOnlyListVersesWithWallpapers
        {
            get { return m_manager.ShowOptionToOnlyListVersesWithWallpapers; }
        }

        public bool OnlyListVersesWithWallpapers
        {
            get { return m_manager.OnlyListVersesWithWallpapers; }
            set { m_manager.OnlyListVersesWithWallpapers = value; }
        }

        public Size ThumbnailSize
        {
            get { return m_manager.DesiredWallpaperListSize; }
            set { m_manager.DesiredWallpaperListSize = value; }
        }

        /// <summary>
        /// Built anew on each read from the short titles in Item1, so title i always corresponds to
        /// section index i used by the two lookups below.
        /// </summary>
        public ReadOnlyCollection<string> SectionTitles
        {
            get { return s_sections.Select(x => x.Item1).ToReadOnlyCollection(); }
        }

        public ICommand LoadCommand { get { return m_loadCommand ?? (m_loadCommand = new MvxCommand(Load)); } }

        /// <summary>
        /// Returns the index of the first item whose reference begins with the section's full book
        /// name, or -1 when no list is loaded or no item matches. For example, section 0
        /// ("Genesis") finds an item "Genesis 1:1". sectionIndex must be a valid index into the
        /// section table, or the lookup throws.
        /// </summary>
        public int FirstItemInSection(int sectionIndex)
        {
            if (Items == null)
                return -1;
            string sectionReference = s_sections[sectionIndex].Item2;
            return Items.FindIndex(x => StringUtility.StartsWith(x.ReferenceText, sectionReference, false, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Inverse of FirstItemInSection: scans the sections in table order and returns the first
        /// whose full name prefixes the item's reference, or -1 if none does or no list is loaded.
        /// itemIndex must be a valid position in Items.
        /// </summary>
        public int SectionForItem(int itemIndex)
        {
            if (Items == null)
                return -1;
            string itemReference = Items[itemIndex].ReferenceText;
            return s_sections.FindIndex(x => StringUtility.StartsWith(itemReference, x.Item2, false, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Opens the single-wallpaper screen, passing the verse id and using the reference text as
        /// its title.
        /// </summary>
        protected override void SelectItemCore(WallpaperItem item)
        {
            ShowViewModel<WallpaperViewModel>(new
            {
                verseId = item.Id,
                title = item.ReferenceText,
            });
        }

        /// <summary>
        /// Backs LoadCommand; unlike Init it does not refresh Items first and relies on the
        /// WallpaperList subscription for the update.
        /// </summary>
        private async void Load()
        {
            await m_manager.LoadWallpaperList();
        }

        private void UpdateItems()
        {
            // Each manager entry becomes a new WallpaperItem, so items from the previous list are
            // never reused.
            Items = m_manager.WallpaperList.Select(x => new WallpaperItem(x)).ToReadOnlyCollection();
        }

        /// <summary>
        /// Books in canonical order: Item1 is the short label shown as a section title, and Item2
        /// is the full name matched as a prefix of an item's reference text.
        /// </summary>
        private static readonly ReadOnlyCollection<Tuple<string, string>> s_sections = new[]
        {
            Tuple.Create("Gen", "Genesis"),
            Tuple.Create("Ex", "Exodus"),
            Tuple.Create("Lev", "Leviticus"),
            Tuple.Create("Num", "Numbers"),
            Tuple.Create("Deut", "Deuteronomy"),
            Tuple.Create("Jos", "Joshua"),
            Tuple.Create("Jdg", "Judges"),
            Tuple.Create("Ruth", "Ruth"),
            Tuple.Create("1 Sam", "1 Samuel"),
            Tuple.Create("2 Sam", "2 Samuel"),
            Tuple.Create("1 Ki", "1 Kings"),
            Tuple.Create("2 Ki", "2 Kings"),
            Tuple.Create("1 Ch", "1 Chronicles"),
            Tuple.Create("2 Ch", "2 Chronicles"),
            Tuple.Create("Ezra", "Ezra"),
            Tuple.Create("Neh", "Nehemiah"),
            Tuple.Create("Es", "Esther"),
            Tuple.Create("Job", "Job"),
            Tuple.Create("Ps", "Psalm"),
            Tuple.Create("Prov", "Proverbs"),
            Tuple.Create("Ecc", "Ecclesiastes"),
            Tuple.Create("SoS", "Song of Solomon"),
            Tuple.Create("Isa", "Isaiah"),
            Tuple.Create("Jer", "Jeremiah"),
            Tuple.Create("Lam", "Lamentations"),
            Tuple.Create("Ezk", "Ezekiel"),
            Tuple.Create("Dan", "Daniel"),
            Tuple.Create("Hos", "Hosea"),
            Tuple.Create("Joel", "Joel"),
            Tuple.Create("Amos", "Amos"),
            Tuple.Create("Ob", "Obadiah"),
            Tuple.Create("Jonah", "Jonah"),
            Tuple.Create("Mic", "Micah"),
            Tuple.Create("Nah", "Nahum"),
            Tuple.Create("Hab", "Habakkuk"),
            Tuple.Create("Zep", "Zephaniah"),
            Tuple.Create("Hag", "Haggai"),
            Tuple.Create("Zec", "Zechariah"),
            Tuple.Create("Mal", "Malachi"),

            Tuple.Create("Matt", "Matthew"),
            Tuple.Create("Mark", "Mark"),
            Tuple.Create("Luke", "Luke"),
            Tuple.Create("John", "John"),
            Tuple.Create("Acts", "Acts"),
            Tuple.Create("Rom", "Romans"),
            Tuple.Create("1 Co", "1 Corinthians"),
            Tuple.Create("2 Co", "2 Corinthians"),
            Tuple.Create("Gal", "Galatians"),
            Tuple.Create("Eph", "Ephesians"),
            Tuple.Create("Php", "Philippians"),
            Tuple.Create("Col", "Colossians"),
            Tuple.Create("1 Th", "1 Thessalonians"),
            Tuple.Create("2 Th", "2 Thessalonians"),
            Tuple.Create("1 Ti", "1 Timothy"),
            Tuple.Create("2 Ti", "2 Timothy"),
            Tuple.Create("Titus", "Titus"),
            Tuple.Create("Phil", "Philemon"),
            Tuple.Create("Heb", "Hebrews"),
            Tuple.Create("Jas", "James"),
            Tuple.Create("1 Pe", "1 Peter"),
            Tuple.Create("2 Pe", "2 Peter"),
            Tuple.Create("1 Jn", "1 John"),
            Tuple.Create("2 Jn", "2 John"),
            Tuple.Create("3 Jn", "3 John"),
            Tuple.Create("Jude", "Jude"),
            Tuple.Create("Rev", "Revelation"),
        }.AsReadOnly();

        readonly VotdWallpaperManager m_manager;
        /// <summary>
        /// Created lazily on the first read of LoadCommand and reused afterwards.
        /// </summary>
        MvxCommand m_loadCommand;
    }
}
