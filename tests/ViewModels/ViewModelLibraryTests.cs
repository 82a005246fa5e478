/*
 * Checks view-model helper types that work without the Mvx container: the lazy named registry,
 * merged string resources, child state nested in a parent bundle, and weak event subscription by
 * event name. Each test builds its own objects, and the small nested types at the end give the
 * generic bases something concrete to act on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Lorvinix.Mobile.ViewModels;
using Lorvinix.Mobile.ViewModels.Util;
using Xunit;
using CoreResources = BibleScreen.Core.Properties.Resources;

namespace BibleScreen.Tests.ViewModels
{
	public sealed class ViewModelLibraryTests
	{
		[Fact]
		public void NamedRegistryCreatesATypeOnFirstFindAndKeepsIt()
		{
			// An instance is created from the registered type on the first Find. Registering
			// another type under the same name afterwards does not replace it, and neither does
			// registering a type over a given instance.
			var registry = new Registry();
			registry.AddOrOverwriteType("list", typeof(List<int>));
			var created = registry.Find("list");
			registry.AddOrOverwriteType("list", typeof(StringBuilder));
			var given = new object();
			registry.AddOrOverwrite("given", given);
			registry.AddOrOverwriteType("given", typeof(StringBuilder));

			Assert.IsType<List<int>>(created);
			Assert.Same(created, registry.Find("list"));
			Assert.Same(given, registry.Find("given"));
			Assert.Null(registry.Find("missing"));
			// Empty and null names give null rather than throwing.
			Assert.Null(registry.Find(""));
			Assert.Null(registry.Find(null));
			Assert.Throws<NotSupportedException>(() => registry.AddOrOverwriteFrom(typeof(Registry).Assembly));
		}

		[Fact]
		public void MergedStringResourcesFindAppAndLibraryStrings()
		{
			// The Core resource manager is passed both before and after the library managers, and
			// the merged set ends up holding two managers.
			var strings = StringResourcesUtility.MergeStringResources(new[] { CoreResources.ResourceManager }, StringResourcesManager.GetStringResourceManagers(), new[] { CoreResources.ResourceManager });

			Assert.Equal(2, strings.ResourceManagers.Length);
			Assert.Equal("Wallpapers", strings["WallpapersViewTitle"]);
			Assert.Equal("Retry", strings["GenericRetryCaption"]);
			// A key found in no manager gives null.
			Assert.Null(strings["NoSuchString"]);
		}

		[Fact]
		public void ChildStateTravelsInsideTheParentBundle()
		{
			var parent = new MvxBundle();
			// Text containing =, ; and a backslash must come back unchanged through the parent
			// bundle.
			MvxViewModelStateUtility.SaveChildStateToBundle(new ChildViewModel { Text = "a=b;c\\d" }, parent, "child");
			var copy = new ChildViewModel();
			// The Text property of the saved object comes back as ReloadState's text argument.
			copy.ReloadState(MvxViewModelStateUtility.ReloadChildStateFromBundle(parent, "child"));

			Assert.Equal("a=b;c\\d", copy.Text);
			// Reading a key that was never saved gives null.
			Assert.Null(MvxViewModelStateUtility.ReloadChildStateFromBundle(parent, "other"));
		}

		[Fact]
		public void WeakSubscriptionByEventNameDeliversUntilDisposed()
		{
			var source = new Source();
			string received = null;
			EventHandler<GenericEventArgs<string>> handler = (sender, e) => received = e.Value;
			// Subscribes by event name; once the subscription is disposed, "b" is not delivered,
			// so received stays "a".
			var subscription = source.WeakSubscribe<Source, string>("Changed", handler);

			source.Raise("a");
			subscription.Dispose();
			source.Raise("b");

			Assert.Equal("a", received);
		}

		sealed class Registry : LazyNamedInstanceRegistry<object>
		{
		}

		public sealed class ChildViewModel : ViewModelBase
		{
			public string Text;

			public object SaveState() => new { Text };

			public void ReloadState(string text)
			{
				Text = text;
			}
		}

		public sealed class Source
		{
			public event EventHandler<GenericEventArgs<string>> Changed;

			public void Raise(string value) => Changed?.Invoke(this, new GenericEventArgs<string>(value));
		}
	}
}
