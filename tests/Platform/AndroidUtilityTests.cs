/*
 * Checks utilities of the Android library: registering fragment hosts with the presenter, time
 * unit conversion, Java type names, length conversion from display metrics, clickable spans,
 * Enter-key handling, hiding the soft keyboard, and AndroidLogger output. Begin from PlatformHost
 * sets up the platform for the tests that need a context, display metrics or logging. The logger
 * test swaps the global logger factory and Console.Error and restores both in finally.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Droid.Fragging.Presenter;
using Cirrious.MvvmCross.ViewModels;
using Java.Lang;
using Libronix.Utility.Logging;
using Lorvinix.Mobile;
using Lorvinix.Mobile.Android;
using Lorvinix.Mobile.Android.Utility.Java;
using Lorvinix.Mobile.ViewModels.Android.MvvmCross;
using Xunit;
using static BibleScreen.Tests.Platform.PlatformHost;
using TimeUtility = Lorvinix.Mobile.Android.Utility.DateTime.TimeUtility;

namespace BibleScreen.Tests.Platform
{
	/// <summary>
	/// L10 utilities of the Android library (app restart: see AppModelTests; network: NetworkLabelFollowsTheDevice).
	/// </summary>
	[Collection("Mvx")]
	public sealed class AndroidUtilityTests
	{
		[Fact]
		public void FragmentHostGetsTheRequestsOfItsViewModelWhileRegistered()
		{
			// The presenter is given this test assembly to look up views.
			var presenter = new MvxFragmentsPresenter(new[] { typeof(AndroidUtilityTests).Assembly });
			var host = new RecordingHost();
			var request = new MvxViewModelRequest(typeof(HostedViewModel), null, null, null);

			FragmentHostUtility.RegisterViewModelAtHost(host, presenter, typeof(HostedViewModel));
			presenter.Show(request);
			Assert.Same(request, host.Shown.Single());

			FragmentHostUtility.UnRegisterViewModelAtHost(presenter, typeof(HostedViewModel));
			// Once unregistered, showing the request throws MvxException and the host records
			// nothing more.
			Assert.Throws<MvxException>(() => presenter.Show(request));
			Assert.Single(host.Shown);
		}

		sealed class HostedViewModel : MvxViewModel
		{
		}

		sealed class RecordingHost : IMvxFragmentHost
		{
			public readonly System.Collections.Generic.List<MvxViewModelRequest> Shown = new System.Collections.Generic.List<MvxViewModelRequest>();

			public bool Show(MvxViewModelRequest request)
			{
				Shown.Add(request);
				// Returning true reports the request as handled.
				return true;
			}
		}

		[Fact]
		public void TimeConversionsChainUnitsAndKeepFractions()
		{
			Assert.Equal(86400000L, TimeUtility.DaysToMilliseconds(1));
			// 1,999,999 ns is 1.999999 ms, which truncates toward zero to 1, and the negative
			// value to -1.
			Assert.Equal(1L, TimeUtility.NanosecondsToMilliseconds(1999999));
			Assert.Equal(-1L, TimeUtility.NanosecondsToMilliseconds(-1999999));
			// 43,200,000 ms is half a day, and the result keeps the fraction.
			Assert.Equal(0.5, TimeUtility.MillisecondsToDays(43200000));
		}

		[Fact]
		public void JavaNameLowercasesOnlyTheNamespace()
		{
			// Only the namespace Android.App becomes "android.app"; the type name keeps its case.
			Assert.Equal("android.app.Activity", JavaUtility.GetJavaName<Activity>());
		}

		[Fact]
		public void LengthsFollowTheDisplayMetrics()
		{
			Begin();
			var lengths = LengthConverter.Instance;

			// The stand-in display: 480 dpi, density and scaled density 3.
			Assert.Equal(240, lengths.InchesToPixels(0.5));
			// Dip uses density 3, so 1 inch is 480 px, which is 160 dip; 36 points are half an
			// inch, so 240 px.
			Assert.Equal(160, lengths.InchesToDip(1));
			Assert.Equal(240, lengths.PointsToPixels(36));
			Assert.Equal(45, lengths.ScaleDipToPx(15));
			// Results round to the nearest unit: 46/3 is about 15.3, which gives 15, and 44/3 is
			// about 14.7, which also gives 15.
			Assert.Equal(15, lengths.ScalePxToDip(46));
			Assert.Equal(42, lengths.ScaleSpToPx(14));
			Assert.Equal(15, lengths.ScalePxToSp(44));
		}

		[Fact]
		public void ClickableSpanCoversTheWholeTextWithoutUnderline()
		{
			Begin();
			int clicks = 0;
			var span = new NoUnderlineClickableSpan(() => clicks++);
			var view = new TextView(Application.Context);
			var paint = new TextPaint { UnderlineText = true };

			// The span covers all 12 characters of "Terms of use", and size 14 adds an
			// AbsoluteSizeSpan over the same range.
			SpannableUtility.SetClickableSpan(view, "Terms of use", 14, span);
			// UpdateDrawState clears the underline that the paint started with.
			span.UpdateDrawState(paint);

			Assert.True(view.PerformLinkClick(0));
			Assert.Equal(1, clicks);
			Assert.False(paint.UnderlineText);
			var text = (ISpanned) view.TextFormatted;
			Assert.Equal(new[] { 0, 12 }, new[] { text.GetSpanStart(span), text.GetSpanEnd(span) });
			Assert.Equal(14, ((AbsoluteSizeSpan) Assert.Single(text.GetSpans(0, 12, Class.FromType(typeof(AbsoluteSizeSpan))))).Size);
			// Without a size, no AbsoluteSizeSpan is added.
			Assert.Empty(SpannableUtility.CreateClickableSpanSpannable("x", null, span).GetSpans(0, 1, Class.FromType(typeof(AbsoluteSizeSpan))));
		}

		[Fact]
		public void EnterRunsTheActionOnceOnKeyUpOrDone()
		{
			int runs = 0;
			Action run = () => runs++;

			Assert.True(EditorActionUtility.HandleEnterKey(ImeAction.Done, null, run));
			// An Enter key-down is consumed without running, so only Done and the key-up run the
			// action; a cancelled key-up is not handled.
			Assert.True(EditorActionUtility.HandleEnterKey(ImeAction.ImeNull, new KeyEvent(KeyEventActions.Down, Keycode.Enter), run));
			Assert.True(EditorActionUtility.HandleEnterKey(ImeAction.ImeNull, new KeyEvent(KeyEventActions.Up, Keycode.Enter), run));
			Assert.False(EditorActionUtility.HandleEnterKey(ImeAction.ImeNull, new KeyEvent(KeyEventActions.Up, Keycode.Enter) { IsCanceled = true }, run));
			Assert.Equal(2, runs);
		}

		[Fact]
		public void HideSoftKeyboardHidesItForTheWholeWindow()
		{
			Begin();
			var activity = new Activity();
			var field = new TextView(activity);
			activity.SetContentView(field);
			var keyboard = (InputMethodManager) activity.GetSystemService(Context.InputMethodService);

			// The keyboard is shown first so the hide has a visible effect.
			Assert.True(keyboard.ShowSoftInput(field, ShowFlags.Implicit));
			WindowUtility.HideSoftKeyboard(activity, activity.Window);

			Assert.False(keyboard.IsSoftInputShown);
		}

		[Fact]
		public void AndroidLoggerWritesFromItsLevelUpAndKeepsBracesWithoutArguments()
		{
			Begin();
			var previousFactory = LogManager.LoggerFactory;
			var previousError = Console.Error;
			var output = new StringWriter();
			// At Warn level, Info is dropped and Warn and Error are written.
			LogManager.LoggerFactory = name => new AndroidLogger(name, SimpleLoggerCore.LogLevel.Warn);
			Console.SetError(output);
			try
			{
				var log = LogManager.GetLogger("PlatformLoggerTest");
				log.Info("dropped");
				log.Warn("disk {0}% full", 90);
				// Without arguments the message is not formatted, so "{kept}" stays as written.
				log.Error("braces {kept}");
			}
			finally
			{
				Console.SetError(previousError);
				LogManager.LoggerFactory = previousFactory;
			}

			// Only lines tagged PlatformLoggerTest are compared, with "\r" trimmed, in the "W/tag:
			// message" form.
			Assert.Equal(new[] { "W/PlatformLoggerTest: disk 90% full", "E/PlatformLoggerTest: braces {kept}" }, output.ToString().Split('\n').Where(x => x.Contains("PlatformLoggerTest")).Select(x => x.TrimEnd('\r')));
		}
	}
}
