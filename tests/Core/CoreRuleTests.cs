/*
 * Checks core rules without the app host: choosing a wallpaper file for a size, email validation
 * gating the submit command, and ObservableCollectionEx.AddRange batching. InlineData cases are
 * given as compact "WxH" strings, which ToInt and ToSize parse.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using BibleScreen.Core.Util;
using BibleScreen.Core.ViewModels;
using BibleScreen.Core.Votd;
using Xunit;

namespace BibleScreen.Tests.Core
{
	public sealed class CoreRuleTests
	{
		/// <summary>
		/// Example from the first case: the desired size 1080x1920 is portrait, so landscape
		/// 1100x1000 loses to portrait 500x600, even though 500x600 is farther away.
		/// </summary>
		[Theory]
		[InlineData("1080x1920", null, "1100x1000,500x600", "500x600")] // orientation before closeness
		[InlineData("1080x1920", null, "1200x2000,1080x1900", "1080x1900")] // closest
		[InlineData("1080x1920", "1080x1920", "1000x1900,1200x2100", "1200x2100")] // big enough before closest
		[InlineData("1000x1000", null, "1100x1100,x,900x900", "900x900")] // same distance: smaller; sizeless skipped
		public void BestWallpaperFileForASize(string desired, string minimum, string files, string expected)
		{
			// Each "WxH" entry becomes a file whose Uri is that text; a bare "x" splits into empty
			// parts, which ToInt turns into null width and height.
			var verse = new VotdVerseDto { Files = files.Split(',').Select(x => x.Split('x')).Select(x => new VotdFileDto { Uri = string.Join("x", x), Width = ToInt(x[0]), Height = ToInt(x[1]) }).ToList().AsReadOnly() };

			// A null minimum becomes an empty Size?, meaning no lower bound.
			var best = VotdWallpaperManager.FindBestFileForDesiredSize(verse, ToSize(desired), minimum == null ? default(Size?) : ToSize(minimum));

			Assert.Equal(expected, best.Uri);
		}

		[Theory]
		[InlineData("reader@example.com", true)]
		[InlineData("first.last+news@mail.example.org", true)]
		[InlineData("Write to reader@example.com today", true)]
		[InlineData("reader@example", false)]
		[InlineData("reader.example.com", false)]
		[InlineData("reader@-example.com", false)]
		[InlineData(null, false)]
		public void EmailValidityGatesTheSubmitCommand(string email, bool valid)
		{
			// Seeding a valid address first means the null and invalid cases change it from valid
			// to invalid.
			var model = new EmailUpdatesViewModel { Email = "seed@example.com" };
			model.Email = email;

			Assert.Equal(valid, model.IsValidEmail);
			Assert.Equal(valid, model.SubmitEmailCommand.CanExecute(null));
		}

		[Fact]
		public void AddRangeRaisesOneAddFromTheOldCount()
		{
			var list = new ObservableCollectionEx<int>(new[] { 1, 2 });
			var changes = new List<NotifyCollectionChangedEventArgs>();
			var properties = new List<string>();
			list.CollectionChanged += (sender, e) => changes.Add(e);
			((INotifyPropertyChanged) list).PropertyChanged += (sender, e) => properties.Add(e.PropertyName);

			list.AddRange(new[] { 3, 4, 5 });
			// An empty range must raise nothing, which the single recorded change below confirms.
			list.AddRange(new int[0]);

			var added = Assert.Single(changes);
			Assert.Equal(NotifyCollectionChangedAction.Add, added.Action);
			// The add event starts at the old count, 2, where the new items land.
			Assert.Equal(2, added.NewStartingIndex);
			Assert.Equal(new[] { 3, 4, 5 }, added.NewItems.Cast<int>());
			// "Count" and "Item[]" are raised once each across both calls, not once per item.
			Assert.Equal(new[] { "Count", "Item[]" }, properties);
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }, list);
			Assert.Throws<ArgumentNullException>(() => list.AddRange(null));
		}

		static int? ToInt(string text) => text.Length == 0 ? default(int?) : int.Parse(text);

		static Size ToSize(string text) => new Size(ToInt(text.Split('x')[0]).Value, ToInt(text.Split('x')[1]).Value);
	}
}
