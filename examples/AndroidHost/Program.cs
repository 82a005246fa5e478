// Host example: plays Android's part for the app on the Android stand-in (stubs/Android): launches it, takes commands from stdin, prints the screen as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Android;
using Android.App;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
	/// <summary>
	/// Drives the app from the console. After launching, it waits for the first real screen, then
	/// loops over stdin one line at a time: it runs the command, lets the UI settle and prints the
	/// screen.
	/// </summary>
	static class Program
	{
		const string c_help = "commands: tap <id> | menu <id>|up | type <id> <text> | item <id> <index> | link <id> <n> | touch | back\n" +
			"  | network off|on | video error|complete|buffer on|buffer off | dream start|stop|settings | show | help | quit";
		/// <summary>
		/// Counts of toasts, intents and crashes already printed, so each Screen call prints only
		/// the new ones.
		/// </summary>
		static int s_toasts, s_intents, s_crashes;
		/// <summary>
		/// The wallpaper image last reported; a different array reference counts as a change.
		/// </summary>
		static byte[] s_wallpaper;

		static int Main()
		{
			Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"));
			Device.AppAssembly = typeof(BibleScreen.Droid.Setup).Assembly;
			Device.InstallerPackageName = "com.android.vending"; // installed from Google Play
			// HttpClient and WebRequest are given the same proxy, which wraps the earlier default.
			System.Net.Http.HttpClient.DefaultProxy = System.Net.WebRequest.DefaultWebProxy = new DeviceNetworkProxy(System.Net.Http.HttpClient.DefaultProxy);
			var launcher = Device.LauncherActivity;
			// Polls every 100 ms for up to 15 s until there is a current activity that is not the
			// launcher; if that never happens, it carries on and prints whatever is shown.
			Device.Launch(launcher);
			// MvvmCross is set up in the background; the splash screen then starts the first view.
			for (int waited = 0; waited < 15000 && Device.Invoke(() => Device.CurrentActivity == null || Device.CurrentActivity.GetType() == launcher); waited += 100)
				Thread.Sleep(100);
			Settle();
			Console.WriteLine(Screen());

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
					continue;
				if (line == "quit")
					break;
				Console.WriteLine("> " + line);
				if (line == "help")
				{
					Console.WriteLine(c_help);
					continue;
				}
				string error;
				try
				{
					// Splits into at most three words, so the third keeps its spaces: "type
					// search_box love one another" gives type, search_box and "love one another".
					error = Run(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries));
				}
				catch (Exception ex)
				{
					// An exception from a command becomes an error line, and the loop goes on.
					error = ex.GetType().Name + ": " + ex.Message;
				}
				if (error != null)
					Console.WriteLine("error: " + error);
				// Every command, whether it failed or not, is followed by a settle and a fresh
				// screen.
				Settle();
				Console.WriteLine(Screen());
			}
			return 0;
		}

		/// <summary>Lets the UI thread finish what the command started (and work it posted), waiting up to 10 s while a spinner or a network image loads.</summary>
		static void Settle()
		{
			Device.Invoke(() => { });
			Thread.Sleep(300);
			// Waits while any shown view is an indeterminate progress bar or a network image that
			// is still fetching; a spinner inside a hidden parent does not count.
			for (int waited = 0; waited < 10000 && Device.Invoke(() => Roots().SelectMany(All).Any(x => (x is ProgressBar bar && bar.Indeterminate || x is Com.Android.Volley.Toolbox.NetworkImageView image && image.IsFetching) && Shown(x))); waited += 100)
				Thread.Sleep(100);
			Device.Invoke(() => { });
		}

		/// <summary>
		/// A view counts as shown only when it and every ancestor view are visible; the recursion
		/// stops at the first parent that is not a View.
		/// </summary>
		static bool Shown(View view) => view == null || view.Visibility == ViewStates.Visible && Shown(view.Parent as View);

		/// <summary>Runs one command; returns an error message or null.</summary>
		static string Run(string[] words)
		{
			// Missing words come back as null, so each case checks its own arguments.
			string command = words[0], arg = words.ElementAtOrDefault(1), rest = words.ElementAtOrDefault(2);
			switch (command)
			{
			case "show":
				return null;
			case "back":
				Device.PressBack();
				return null;
			// Only "on" and "off" match here; any other argument falls through to the UI-thread
			// commands, which report it as unknown.
			case "network" when arg == "on" || arg == "off":
				Device.SetNetwork(arg == "on");
				return null;
			case "dream" when arg == "start" || arg == "stop" || arg == "settings":
				// Looked up by name, so the host still runs when the app has no daydream class.
				var dreamType = Device.AppAssembly.GetType("BibleScreen.Droid.Views.BibleScreenDaydream");
				if (dreamType == null)
					return "dream not available";
				if (arg == "start")
					Device.StartDream(dreamType);
				else if (arg == "settings")
					Device.StartDreamSettings(dreamType);
				else
					Device.StopDream();
				return null;
			case "video":
				// Takes the first video view found in any root, searching the top window first.
				var video = Device.Invoke(() => Roots().SelectMany(All).OfType<VideoView>().FirstOrDefault());
				if (video == null)
					return "no video view";
				// Rejoins every word after "video", so "video buffer on" gives "buffer on".
				var what = string.Join(" ", words.Skip(1));
				if (what == "error")
					video.SimulateError(1, -1004);
				else if (what == "complete")
					video.SimulateCompletion();
				else if (what == "buffer on" || what == "buffer off")
					video.SimulateBuffering(what == "buffer on");
				else
					return "video error|complete|buffer on|buffer off";
				return null;
			}
			// The remaining commands touch views, so they run on the UI thread and their result is
			// passed back here.
			return Device.Invoke(() => RunOnUiThread(command, arg, rest));
		}

		static string RunOnUiThread(string command, string arg, string rest)
		{
			var activity = Device.CurrentActivity;
			if (command == "touch")
			{
				// Touches go to the topmost window: the dream, otherwise the newest dialog,
				// otherwise the activity.
				var window = Device.Dream?.Window ?? Device.Dialogs.LastOrDefault()?.Window ?? activity?.Window;
				if (window == null)
					return "nothing to touch";
				(window.FindViewById(Android.Resource.Id.Content) ?? window.DecorView).PerformTouch();
				return null;
			}
			if (command == "menu" && arg != null)
			{
				// "up" maps to the home item; any other word is resolved as an id name, and an
				// unknown name gives 0.
				int itemId = arg == "up" ? Android.Resource.Id.Home : IdOf(arg);
				if (activity == null || itemId == 0)
					return "no menu item " + arg;
				// Menu commands are refused while the action bar is hidden.
				if (!activity.ActionBar.IsShowing)
					return "the action bar is hidden (touch first)";
				return activity.SelectOptionsItem(itemId) ? null : "menu item not handled";
			}
			// tap needs only an id; type, item and link also need a third word.
			if (!new[] { "tap", "type", "item", "link" }.Contains(command) || arg == null || (command != "tap" && rest == null))
				return "unknown command '" + string.Join(" ", command, arg, rest).Trim() + "' (help lists them)";

			// A dialog is modal: only the top window's views take input; "item dialog <n>" picks from the top dialog's list.
			var view = command == "item" && arg == "dialog" ? Device.Dialogs.Select(x => All(x.Window.DecorView).OfType<AdapterView>().FirstOrDefault()).LastOrDefault() :
				IdOf(arg) is var id && id != 0 ? Roots().Take(1).Select(x => x.FindViewById(id)).FirstOrDefault(x => x != null) : null;
			// Ids are searched only in the first root that Roots yields, following the modal rule
			// above; an unknown id name gives no view.
			if (view == null)
				return "no view with id " + arg;
			// Refuses a view that is hidden either directly or through any ancestor.
			for (var shown = view; shown != null; shown = shown.Parent as View)
			{
				if (shown.Visibility != ViewStates.Visible)
					return arg + " is not shown";
			}
			if (!view.Enabled)
				return arg + " is disabled";
			switch (command)
			{
			case "tap":
				return view.PerformClick() ? null : "tap not handled";
			case "type" when view is EditText edit:
				edit.Text = rest;
				return null;
			// The index counts children currently laid out, and the click passes the adapter's id
			// for the same index.
			case "item" when view is AdapterView list && int.TryParse(rest, out var index) && list.GetChildAt(index) != null:
				return list.PerformItemClick(list.GetChildAt(index), index, list.Adapter.GetItemId(index)) ? null : "item click not handled";
			case "link" when view is TextView text && int.TryParse(rest, out var link):
				return text.PerformLinkClick(link) ? null : "no link " + link;
			}
			// Reached when the view's type does not suit the command, for example type on a
			// Button.
			return "cannot " + command + " " + arg + " (" + view.GetType().Name + ")";
		}

		/// <summary>What the user sees, top first: the dream, dialogs, the current activity.</summary>
		static IEnumerable<View> Roots()
		{
			if (Device.Dream != null)
				yield return Device.Dream.Window.DecorView;
			foreach (var dialog in Enumerable.Reverse(Device.Dialogs))
				yield return dialog.Window.DecorView;
			if (Device.CurrentActivity != null)
				yield return Device.CurrentActivity.Window.DecorView;
		}

		static IEnumerable<View> All(View view) => new[] { view }.Concat(view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(x => All(group.GetChildAt(x))) : Enumerable.Empty<View>());

		static int IdOf(string name)
		{
			var resources = Application.Context.Resources;
			// The app's ids are tried first, then the platform's, for example "content".
			var id = resources.GetIdentifier(name, "id", null);
			return id != 0 ? id : resources.GetIdentifier(name, "id", "android");
		}

		static string NameOf(int id)
		{
			// Views without an id print as "-", and ids that have no resource name print as "#"
			// followed by the number.
			if (id == View.NoId)
				return "-";
			try
			{
				return Application.Context.Resources.GetResourceEntryName(id);
			}
			catch (Exception)
			{
				return "#" + id;
			}
		}

		/// <summary>
		/// Builds the text on the UI thread: the activity with its title and action bar state, the
		/// menu items and the view tree, then the dream and the dialogs, then whatever is new since
		/// the last screen.
		/// </summary>
		static string Screen() => Device.Invoke(() =>
		{
			var text = new StringBuilder();
			var activity = Device.CurrentActivity;
			if (activity == null)
				text.AppendLine("== no activity");
			else
			{
				text.AppendLine("== " + activity.GetType().Name + " \"" + activity.Title + "\", action bar " + (activity.ActionBar.IsShowing ? "shown" : "hidden") + ((activity.ActionBar.DisplayOptions & ActionBarDisplayOptions.HomeAsUp) != 0 ? " with up" : "") + (activity.ActionBar.Title != activity.Title ? " \"" + activity.ActionBar.Title + "\"" : ""));
				var menu = activity.OptionsMenu;
				if (menu != null && menu.Size() != 0)
					text.AppendLine("menu: " + string.Join(" | ", Enumerable.Range(0, menu.Size()).Select(menu.GetItem).Select(x => NameOf(x.ItemId) + " \"" + x.TitleFormatted + "\"" + (x.IsVisible ? "" : " hidden") + (x.IsEnabled ? "" : " disabled") + (x.IsCheckable ? x.IsChecked ? " checked" : " unchecked" : ""))));
				Tree(text, activity.FindViewById(Android.Resource.Id.Content), 0);
			}
			if (Device.Dream != null)
			{
				text.AppendLine("dream: " + Device.Dream.GetType().Name);
				Tree(text, Device.Dream.FindViewById(Android.Resource.Id.Content), 1);
			}
			foreach (var dialog in Device.Dialogs)
			{
				text.AppendLine("dialog: \"" + dialog.Title + "\"");
				Tree(text, dialog.FindViewById(Android.Resource.Id.Content), 1);
			}
			foreach (var toast in Device.Toasts.Skip(s_toasts))
				text.AppendLine("toast: " + toast);
			foreach (var intent in Device.IntentsSent.Skip(s_intents))
				text.AppendLine("intent sent: " + intent);
			foreach (var crash in Device.Crashes.Skip(s_crashes))
				text.AppendLine("crash: " + crash.GetType().Name + ": " + crash.Message);
			// Prints only when the wallpaper array changed and is not null; the assignment inside
			// the condition records the new value either way.
			if (Device.Wallpaper.Image != s_wallpaper && (s_wallpaper = Device.Wallpaper.Image) != null)
			{
				// Decodes only the bounds, which gives the width and height without building a
				// bitmap.
				var size = new Android.Graphics.BitmapFactory.Options { InJustDecodeBounds = true };
				Android.Graphics.BitmapFactory.DecodeByteArray(s_wallpaper, 0, s_wallpaper.Length, size);
				text.AppendLine("wallpaper set: " + size.OutWidth + "x" + size.OutHeight + ", " + s_wallpaper.Length + " bytes");
			}
			// Remembers how many were shown, so the next screen starts after them.
			s_toasts = Device.Toasts.Count;
			s_intents = Device.IntentsSent.Count;
			s_crashes = Device.Crashes.Count;
			return text.ToString().TrimEnd();
		});

		static void Tree(StringBuilder text, View view, int depth)
		{
			if (view == null)
				return;
			// Indents two spaces per level; each line gives the id name and the type, then
			// whichever details below apply.
			var line = new StringBuilder(new string(' ', depth * 2)).Append(NameOf(view.Id)).Append(' ').Append(view.GetType().Name);
			// Newlines in the text are escaped so each view stays on one line; a hint is shown
			// only when the text is empty.
			if (view is TextView textView && textView.Text.Length != 0)
				line.Append(" \"").Append(textView.Text.Replace("\n", "\\n")).Append('"');
			else if (view is TextView hinted && hinted.Hint != null)
				line.Append(" hint=\"").Append(hinted.Hint).Append('"');
			if (view is CompoundButton check)
				line.Append(check.Checked ? " checked" : " unchecked");
			if (view is ImageView image && image.Drawable != null)
				line.Append(" image=").Append(image.Drawable);
			if (view is ProgressBar progress)
				line.Append(progress.Indeterminate ? " progress=indeterminate" : " progress=" + progress.Progress + "/" + progress.Max);
			// The video is shown as stopped when it has no player, and as muted when the left
			// volume is zero.
			if (view is VideoView video && video.VideoPath != null)
				line.Append(" video=").Append(video.VideoPath).Append(video.Player == null ? " stopped" : video.IsPlaying ? " playing" : " not playing").Append(video.Player != null && video.Player.LeftVolume == 0 ? " muted" : "");
			if (view.Visibility != ViewStates.Visible)
				line.Append(' ').Append(view.Visibility.ToString().ToLowerInvariant());
			if (!view.Enabled)
				line.Append(" enabled=false");
			text.AppendLine(line.ToString());
			if (view is ViewGroup group)
			{
				for (int index = 0; index < group.ChildCount; index++)
					Tree(text, group.GetChildAt(index), depth + 1);
			}
		}
	}
}
