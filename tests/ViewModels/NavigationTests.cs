/*
 * Checks the navigation and subview view-model bases, working-state scopes and the command types,
 * each test starting from a fresh container from TestHost.Reset. The host records navigation
 * requests instead of showing views, so tests read host.Requests and load view models from them
 * through the registered loader. PagesViewModel and TabsViewModel share the two-page list s_pages.
 * The class is in the "Mvx" collection because the container is global.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Lorvinix.Mobile.ViewModels;
using Lorvinix.Mobile.ViewModels.Util;
using Xunit;

namespace BibleScreen.Tests.ViewModels
{
	[Collection("Mvx")]
	public sealed class NavigationTests
	{
		[Fact]
		public void NavigationItemShowsItsViewModelWithItsParameters()
		{
			var host = TestHost.Reset();
			var pages = new PagesViewModel();
			var changed = new List<string>();
			pages.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

			// Loading the single recorded request runs PageAViewModel.Init with the "first"
			// parameter from s_pages. Selecting item 0 raises no PropertyChanged at all.
			pages.SelectItemCommand.Execute(pages.Items[0]);
			var page = (PageAViewModel) Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(Assert.Single(host.Requests), null);
			Assert.Equal("first", page.Name);
			Assert.Empty(changed);

			pages.SelectItemCommand.Execute(pages.Items[1]);
			Assert.Equal(typeof(PageBViewModel), host.Requests[1].ViewModelType);
			Assert.Same(pages.Items[1], pages.SelectedItem);
			// Selecting item 1 raises the index change before the item change, in that order.
			Assert.Equal(new[] { "SelectedItemIndex", "SelectedItem" }, changed);
		}

		[Fact]
		public void SubviewRequestSelectsTheViewModelNamedInIt()
		{
			TestHost.Reset();
			// The "ViewModel" value is a class name; PageBViewModel is at index 1 in s_pages.
			var tabs = MvxViewModelUtility.LoadViewModel<TabsViewModel>(new Dictionary<string, string> { { "ViewModel", "PageBViewModel" } });
			Assert.Equal(1, tabs.SelectedItemIndex);

			// A null request, or one without the "ViewModel" key, leaves the selection as it was;
			// an unknown name throws.
			tabs.OnNewRequest(null);
			Assert.Equal(1, tabs.SelectedItemIndex);
			tabs.OnNewRequest(new Dictionary<string, string> { { "ViewModel", "PageAViewModel" } });
			Assert.Equal(0, tabs.SelectedItemIndex);
			tabs.OnNewRequest(new Dictionary<string, string> { { "Other", "PageBViewModel" } });
			Assert.Equal(0, tabs.SelectedItemIndex);
			Assert.Throws<InvalidOperationException>(() => tabs.OnNewRequest(new Dictionary<string, string> { { "ViewModel", "Nope" } }));
		}

		[Fact]
		public void WorkingFlagsStayUntilTheLastScopeEnds()
		{
			TestHost.Reset();
			var model = new PageBViewModel();
			// Scopes nest: disposing the inner one first leaves IsWorking true until the outer one
			// is disposed too.
			var outer = model.Work(false);
			var inner = model.Work(false);
			inner.Dispose();
			Assert.True(model.IsWorking);
			outer.Dispose();
			Assert.False(model.IsWorking);

			// A network scope sets only IsNetworkWorking, not IsWorking.
			using (model.Work(true))
				Assert.True(model.IsNetworkWorking && !model.IsWorking);
			Assert.False(model.IsNetworkWorking);
		}

		[Fact]
		public void OurCommandRunsOnlyWhenAllowed()
		{
			TestHost.Reset();
			bool allowed = false;
			int runs = 0;
			// Execute checks the can-execute function first, so the first call is skipped and runs
			// ends at 1.
			var command = new OurMvxCommand(() => runs++, () => allowed);
			command.Execute();
			allowed = true;
			command.Execute();
			string received = null;
			var typed = new OurMvxCommand<string>(x => received = x, x => x != "no");
			typed.Execute("no");
			Assert.Null(received);
			typed.Execute("yes");

			Assert.Equal(1, runs);
			Assert.Equal("yes", received);
		}

		[Fact]
		public void CommandHelpersTellSubscribersWithTheCommandAsSender()
		{
			TestHost.Reset();
			var strong = new OurMvxCommand(() => { });
			object sender = null;
			strong.CanExecuteChanged += (s, e) => sender = s;
			strong.RaiseCanExecuteChanged();
			Assert.Same(strong, sender);

			// Commands created after this registration use the weak helper.
			Mvx.RegisterSingleton<IOurMvxCommandHelper>(new OurMvxWeakCommandHelper());
			var weak = new OurMvxCommand(() => { });
			int kept = 0;
			EventHandler keep = (s, e) => kept++;
			weak.CanExecuteChanged += keep;
			// The Dropped handler's target is reachable only through the command, so it stops
			// being called after the collection; keep still fires once.
			Dropped.Subscribe(weak);
			GC.Collect();
			GC.WaitForPendingFinalizers();
			weak.RaiseCanExecuteChanged();
			weak.CanExecuteChanged -= keep;
			weak.RaiseCanExecuteChanged();

			Assert.Equal(1, kept);
			Assert.Equal(0, Dropped.Calls);
			// Keeps the keep delegate reachable until here, so it survives the collection above.
			GC.KeepAlive(keep);
		}

		sealed class Dropped
		{
			public static int Calls;

			/// <summary>
			/// Without inlining, no reference to the new Dropped instance stays in the caller's
			/// frame when GC.Collect runs.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static void Subscribe(OurMvxCommand command) => command.CanExecuteChanged += new Dropped().OnChanged;

			void OnChanged(object sender, EventArgs e) => Calls++;
		}

		public sealed class PageAViewModel : ViewModelBase
		{
			public string Name;

			public void Init(string name)
			{
				Name = name;
			}
		}

		public sealed class PageBViewModel : ViewModelBase
		{
			public Scope Work(bool network) => network ? StartNetworkWorking() : StartWorking();
		}

		/// <summary>
		/// Page A carries an anonymous parameters object whose name property reaches Init(string
		/// name); page B has none.
		/// </summary>
		static readonly ViewModelInfo[] s_pages = { ViewModelInfo.Create<PageAViewModel>("A", parameters: new { name = "first" }), ViewModelInfo.Create<PageBViewModel>("B") };

		public sealed class PagesViewModel : NavigationViewModelBase
		{
			public PagesViewModel() : base(Array.AsReadOnly(s_pages)) { }
		}

		public sealed class TabsViewModel : SubviewViewModelBase
		{
			public TabsViewModel() : base(Array.AsReadOnly(s_pages)) { }
		}
	}
}
