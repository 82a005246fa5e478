#pragma warning disable 1591

namespace BibleScreen.Droid
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::Chance.MvvmCross.Plugins.UserInteraction.Droid.Resource.String.library_name = global::BibleScreen.Droid.Resource.String.library_name;
			global::Cirrious.MvvmCross.Droid.FullFragging.Resource.String.ApplicationName = global::BibleScreen.Droid.Resource.String.ApplicationName;
			global::Cirrious.MvvmCross.Droid.FullFragging.Resource.String.Hello = global::BibleScreen.Droid.Resource.String.Hello;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Attribute.GroupItemTemplate = global::BibleScreen.Droid.Resource.Attribute.GroupItemTemplate;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Attribute.MvxBind = global::BibleScreen.Droid.Resource.Attribute.MvxBind;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Attribute.MvxDropDownItemTemplate = global::BibleScreen.Droid.Resource.Attribute.MvxDropDownItemTemplate;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Attribute.MvxItemTemplate = global::BibleScreen.Droid.Resource.Attribute.MvxItemTemplate;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Attribute.MvxLang = global::BibleScreen.Droid.Resource.Attribute.MvxLang;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Attribute.MvxSource = global::BibleScreen.Droid.Resource.Attribute.MvxSource;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Attribute.MvxTemplate = global::BibleScreen.Droid.Resource.Attribute.MvxTemplate;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Id.MvxBindingTagUnique = global::BibleScreen.Droid.Resource.Id.MvxBindingTagUnique;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxBinding = global::BibleScreen.Droid.Resource.Styleable.MvxBinding;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxBinding_MvxBind = global::BibleScreen.Droid.Resource.Styleable.MvxBinding_MvxBind;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxBinding_MvxLang = global::BibleScreen.Droid.Resource.Styleable.MvxBinding_MvxLang;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxControl = global::BibleScreen.Droid.Resource.Styleable.MvxControl;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxControl_MvxTemplate = global::BibleScreen.Droid.Resource.Styleable.MvxControl_MvxTemplate;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxExpandableListView = global::BibleScreen.Droid.Resource.Styleable.MvxExpandableListView;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxExpandableListView_GroupItemTemplate = global::BibleScreen.Droid.Resource.Styleable.MvxExpandableListView_GroupItemTemplate;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxImageView = global::BibleScreen.Droid.Resource.Styleable.MvxImageView;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxImageView_MvxSource = global::BibleScreen.Droid.Resource.Styleable.MvxImageView_MvxSource;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxListView = global::BibleScreen.Droid.Resource.Styleable.MvxListView;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxListView_MvxDropDownItemTemplate = global::BibleScreen.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate;
			global::Lorvinix.Mobile.Android.MvxResources.Resource.Styleable.MvxListView_MvxItemTemplate = global::BibleScreen.Droid.Resource.Styleable.MvxListView_MvxItemTemplate;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Animation.abc_fade_in = global::BibleScreen.Droid.Resource.Animation.abc_fade_in;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Animation.abc_fade_out = global::BibleScreen.Droid.Resource.Animation.abc_fade_out;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Animation.abc_slide_in_bottom = global::BibleScreen.Droid.Resource.Animation.abc_slide_in_bottom;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Animation.abc_slide_in_top = global::BibleScreen.Droid.Resource.Animation.abc_slide_in_top;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Animation.abc_slide_out_bottom = global::BibleScreen.Droid.Resource.Animation.abc_slide_out_bottom;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Animation.abc_slide_out_top = global::BibleScreen.Droid.Resource.Animation.abc_slide_out_top;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarDivider = global::BibleScreen.Droid.Resource.Attribute.actionBarDivider;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarItemBackground = global::BibleScreen.Droid.Resource.Attribute.actionBarItemBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarSize = global::BibleScreen.Droid.Resource.Attribute.actionBarSize;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarSplitStyle = global::BibleScreen.Droid.Resource.Attribute.actionBarSplitStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarStyle = global::BibleScreen.Droid.Resource.Attribute.actionBarStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarTabBarStyle = global::BibleScreen.Droid.Resource.Attribute.actionBarTabBarStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarTabStyle = global::BibleScreen.Droid.Resource.Attribute.actionBarTabStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarTabTextStyle = global::BibleScreen.Droid.Resource.Attribute.actionBarTabTextStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionBarWidgetTheme = global::BibleScreen.Droid.Resource.Attribute.actionBarWidgetTheme;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionButtonStyle = global::BibleScreen.Droid.Resource.Attribute.actionButtonStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionDropDownStyle = global::BibleScreen.Droid.Resource.Attribute.actionDropDownStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionLayout = global::BibleScreen.Droid.Resource.Attribute.actionLayout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionMenuTextAppearance = global::BibleScreen.Droid.Resource.Attribute.actionMenuTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionMenuTextColor = global::BibleScreen.Droid.Resource.Attribute.actionMenuTextColor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeBackground = global::BibleScreen.Droid.Resource.Attribute.actionModeBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeCloseButtonStyle = global::BibleScreen.Droid.Resource.Attribute.actionModeCloseButtonStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeCloseDrawable = global::BibleScreen.Droid.Resource.Attribute.actionModeCloseDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeCopyDrawable = global::BibleScreen.Droid.Resource.Attribute.actionModeCopyDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeCutDrawable = global::BibleScreen.Droid.Resource.Attribute.actionModeCutDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeFindDrawable = global::BibleScreen.Droid.Resource.Attribute.actionModeFindDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModePasteDrawable = global::BibleScreen.Droid.Resource.Attribute.actionModePasteDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModePopupWindowStyle = global::BibleScreen.Droid.Resource.Attribute.actionModePopupWindowStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeSelectAllDrawable = global::BibleScreen.Droid.Resource.Attribute.actionModeSelectAllDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeShareDrawable = global::BibleScreen.Droid.Resource.Attribute.actionModeShareDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeSplitBackground = global::BibleScreen.Droid.Resource.Attribute.actionModeSplitBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeStyle = global::BibleScreen.Droid.Resource.Attribute.actionModeStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionModeWebSearchDrawable = global::BibleScreen.Droid.Resource.Attribute.actionModeWebSearchDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionOverflowButtonStyle = global::BibleScreen.Droid.Resource.Attribute.actionOverflowButtonStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionProviderClass = global::BibleScreen.Droid.Resource.Attribute.actionProviderClass;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.actionViewClass = global::BibleScreen.Droid.Resource.Attribute.actionViewClass;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.activityChooserViewStyle = global::BibleScreen.Droid.Resource.Attribute.activityChooserViewStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.adSize = global::BibleScreen.Droid.Resource.Attribute.adSize;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.adSizes = global::BibleScreen.Droid.Resource.Attribute.adSizes;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.adUnitId = global::BibleScreen.Droid.Resource.Attribute.adUnitId;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.background = global::BibleScreen.Droid.Resource.Attribute.background;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.backgroundSplit = global::BibleScreen.Droid.Resource.Attribute.backgroundSplit;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.backgroundStacked = global::BibleScreen.Droid.Resource.Attribute.backgroundStacked;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.buttonBarButtonStyle = global::BibleScreen.Droid.Resource.Attribute.buttonBarButtonStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.buttonBarStyle = global::BibleScreen.Droid.Resource.Attribute.buttonBarStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.buyButtonAppearance = global::BibleScreen.Droid.Resource.Attribute.buyButtonAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.buyButtonHeight = global::BibleScreen.Droid.Resource.Attribute.buyButtonHeight;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.buyButtonText = global::BibleScreen.Droid.Resource.Attribute.buyButtonText;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.buyButtonWidth = global::BibleScreen.Droid.Resource.Attribute.buyButtonWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.cameraBearing = global::BibleScreen.Droid.Resource.Attribute.cameraBearing;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.cameraTargetLat = global::BibleScreen.Droid.Resource.Attribute.cameraTargetLat;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.cameraTargetLng = global::BibleScreen.Droid.Resource.Attribute.cameraTargetLng;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.cameraTilt = global::BibleScreen.Droid.Resource.Attribute.cameraTilt;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.cameraZoom = global::BibleScreen.Droid.Resource.Attribute.cameraZoom;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.customNavigationLayout = global::BibleScreen.Droid.Resource.Attribute.customNavigationLayout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.disableChildrenWhenDisabled = global::BibleScreen.Droid.Resource.Attribute.disableChildrenWhenDisabled;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.displayOptions = global::BibleScreen.Droid.Resource.Attribute.displayOptions;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.divider = global::BibleScreen.Droid.Resource.Attribute.divider;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.dividerHorizontal = global::BibleScreen.Droid.Resource.Attribute.dividerHorizontal;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.dividerPadding = global::BibleScreen.Droid.Resource.Attribute.dividerPadding;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.dividerVertical = global::BibleScreen.Droid.Resource.Attribute.dividerVertical;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.dropDownListViewStyle = global::BibleScreen.Droid.Resource.Attribute.dropDownListViewStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.dropdownListPreferredItemHeight = global::BibleScreen.Droid.Resource.Attribute.dropdownListPreferredItemHeight;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.environment = global::BibleScreen.Droid.Resource.Attribute.environment;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.expandActivityOverflowButtonDrawable = global::BibleScreen.Droid.Resource.Attribute.expandActivityOverflowButtonDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.externalRouteEnabledDrawable = global::BibleScreen.Droid.Resource.Attribute.externalRouteEnabledDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.fragmentMode = global::BibleScreen.Droid.Resource.Attribute.fragmentMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.fragmentStyle = global::BibleScreen.Droid.Resource.Attribute.fragmentStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.height = global::BibleScreen.Droid.Resource.Attribute.height;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.homeAsUpIndicator = global::BibleScreen.Droid.Resource.Attribute.homeAsUpIndicator;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.homeLayout = global::BibleScreen.Droid.Resource.Attribute.homeLayout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.icon = global::BibleScreen.Droid.Resource.Attribute.icon;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.iconifiedByDefault = global::BibleScreen.Droid.Resource.Attribute.iconifiedByDefault;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.indeterminateProgressStyle = global::BibleScreen.Droid.Resource.Attribute.indeterminateProgressStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.initialActivityCount = global::BibleScreen.Droid.Resource.Attribute.initialActivityCount;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.isLightTheme = global::BibleScreen.Droid.Resource.Attribute.isLightTheme;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.itemPadding = global::BibleScreen.Droid.Resource.Attribute.itemPadding;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.listChoiceBackgroundIndicator = global::BibleScreen.Droid.Resource.Attribute.listChoiceBackgroundIndicator;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.listPopupWindowStyle = global::BibleScreen.Droid.Resource.Attribute.listPopupWindowStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.listPreferredItemHeight = global::BibleScreen.Droid.Resource.Attribute.listPreferredItemHeight;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.listPreferredItemHeightLarge = global::BibleScreen.Droid.Resource.Attribute.listPreferredItemHeightLarge;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.listPreferredItemHeightSmall = global::BibleScreen.Droid.Resource.Attribute.listPreferredItemHeightSmall;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.listPreferredItemPaddingLeft = global::BibleScreen.Droid.Resource.Attribute.listPreferredItemPaddingLeft;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.listPreferredItemPaddingRight = global::BibleScreen.Droid.Resource.Attribute.listPreferredItemPaddingRight;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.logo = global::BibleScreen.Droid.Resource.Attribute.logo;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.mapType = global::BibleScreen.Droid.Resource.Attribute.mapType;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.maskedWalletDetailsBackground = global::BibleScreen.Droid.Resource.Attribute.maskedWalletDetailsBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.maskedWalletDetailsButtonBackground = global::BibleScreen.Droid.Resource.Attribute.maskedWalletDetailsButtonBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.maskedWalletDetailsButtonTextAppearance = global::BibleScreen.Droid.Resource.Attribute.maskedWalletDetailsButtonTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.maskedWalletDetailsHeaderTextAppearance = global::BibleScreen.Droid.Resource.Attribute.maskedWalletDetailsHeaderTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.maskedWalletDetailsLogoImageType = global::BibleScreen.Droid.Resource.Attribute.maskedWalletDetailsLogoImageType;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.maskedWalletDetailsLogoTextColor = global::BibleScreen.Droid.Resource.Attribute.maskedWalletDetailsLogoTextColor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.maskedWalletDetailsTextAppearance = global::BibleScreen.Droid.Resource.Attribute.maskedWalletDetailsTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.mediaRouteButtonStyle = global::BibleScreen.Droid.Resource.Attribute.mediaRouteButtonStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.mediaRouteConnectingDrawable = global::BibleScreen.Droid.Resource.Attribute.mediaRouteConnectingDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.mediaRouteOffDrawable = global::BibleScreen.Droid.Resource.Attribute.mediaRouteOffDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.mediaRouteOnDrawable = global::BibleScreen.Droid.Resource.Attribute.mediaRouteOnDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.navigationMode = global::BibleScreen.Droid.Resource.Attribute.navigationMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.paddingEnd = global::BibleScreen.Droid.Resource.Attribute.paddingEnd;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.paddingStart = global::BibleScreen.Droid.Resource.Attribute.paddingStart;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.panelMenuListTheme = global::BibleScreen.Droid.Resource.Attribute.panelMenuListTheme;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.panelMenuListWidth = global::BibleScreen.Droid.Resource.Attribute.panelMenuListWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.popupMenuStyle = global::BibleScreen.Droid.Resource.Attribute.popupMenuStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.popupPromptView = global::BibleScreen.Droid.Resource.Attribute.popupPromptView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.progressBarPadding = global::BibleScreen.Droid.Resource.Attribute.progressBarPadding;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.progressBarStyle = global::BibleScreen.Droid.Resource.Attribute.progressBarStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.prompt = global::BibleScreen.Droid.Resource.Attribute.prompt;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.queryHint = global::BibleScreen.Droid.Resource.Attribute.queryHint;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.selectableItemBackground = global::BibleScreen.Droid.Resource.Attribute.selectableItemBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.showAsAction = global::BibleScreen.Droid.Resource.Attribute.showAsAction;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.showDividers = global::BibleScreen.Droid.Resource.Attribute.showDividers;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.spinnerDropDownItemStyle = global::BibleScreen.Droid.Resource.Attribute.spinnerDropDownItemStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.spinnerMode = global::BibleScreen.Droid.Resource.Attribute.spinnerMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.spinnerStyle = global::BibleScreen.Droid.Resource.Attribute.spinnerStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.subtitle = global::BibleScreen.Droid.Resource.Attribute.subtitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.subtitleTextStyle = global::BibleScreen.Droid.Resource.Attribute.subtitleTextStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.textAllCaps = global::BibleScreen.Droid.Resource.Attribute.textAllCaps;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.textAppearanceLargePopupMenu = global::BibleScreen.Droid.Resource.Attribute.textAppearanceLargePopupMenu;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.textAppearanceListItem = global::BibleScreen.Droid.Resource.Attribute.textAppearanceListItem;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.textAppearanceListItemSmall = global::BibleScreen.Droid.Resource.Attribute.textAppearanceListItemSmall;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.textAppearanceSearchResultSubtitle = global::BibleScreen.Droid.Resource.Attribute.textAppearanceSearchResultSubtitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.textAppearanceSearchResultTitle = global::BibleScreen.Droid.Resource.Attribute.textAppearanceSearchResultTitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.textAppearanceSmallPopupMenu = global::BibleScreen.Droid.Resource.Attribute.textAppearanceSmallPopupMenu;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.textColorSearchUrl = global::BibleScreen.Droid.Resource.Attribute.textColorSearchUrl;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.theme = global::BibleScreen.Droid.Resource.Attribute.theme;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.title = global::BibleScreen.Droid.Resource.Attribute.title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.titleTextStyle = global::BibleScreen.Droid.Resource.Attribute.titleTextStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.uiCompass = global::BibleScreen.Droid.Resource.Attribute.uiCompass;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.uiRotateGestures = global::BibleScreen.Droid.Resource.Attribute.uiRotateGestures;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.uiScrollGestures = global::BibleScreen.Droid.Resource.Attribute.uiScrollGestures;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.uiTiltGestures = global::BibleScreen.Droid.Resource.Attribute.uiTiltGestures;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.uiZoomControls = global::BibleScreen.Droid.Resource.Attribute.uiZoomControls;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.uiZoomGestures = global::BibleScreen.Droid.Resource.Attribute.uiZoomGestures;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.useViewLifecycle = global::BibleScreen.Droid.Resource.Attribute.useViewLifecycle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.windowActionBar = global::BibleScreen.Droid.Resource.Attribute.windowActionBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.windowActionBarOverlay = global::BibleScreen.Droid.Resource.Attribute.windowActionBarOverlay;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.windowFixedHeightMajor = global::BibleScreen.Droid.Resource.Attribute.windowFixedHeightMajor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.windowFixedHeightMinor = global::BibleScreen.Droid.Resource.Attribute.windowFixedHeightMinor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.windowFixedWidthMajor = global::BibleScreen.Droid.Resource.Attribute.windowFixedWidthMajor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.windowFixedWidthMinor = global::BibleScreen.Droid.Resource.Attribute.windowFixedWidthMinor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Attribute.zOrderOnTop = global::BibleScreen.Droid.Resource.Attribute.zOrderOnTop;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Boolean.abc_action_bar_embed_tabs_pre_jb = global::BibleScreen.Droid.Resource.Boolean.abc_action_bar_embed_tabs_pre_jb;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Boolean.abc_action_bar_expanded_action_views_exclusive = global::BibleScreen.Droid.Resource.Boolean.abc_action_bar_expanded_action_views_exclusive;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Boolean.abc_config_actionMenuItemAllCaps = global::BibleScreen.Droid.Resource.Boolean.abc_config_actionMenuItemAllCaps;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Boolean.abc_config_allowActionMenuItemTextWithIcon = global::BibleScreen.Droid.Resource.Boolean.abc_config_allowActionMenuItemTextWithIcon;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Boolean.abc_config_showMenuShortcutsWhenKeyboardPresent = global::BibleScreen.Droid.Resource.Boolean.abc_config_showMenuShortcutsWhenKeyboardPresent;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.abc_search_url_text_normal = global::BibleScreen.Droid.Resource.Color.abc_search_url_text_normal;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.abc_search_url_text_pressed = global::BibleScreen.Droid.Resource.Color.abc_search_url_text_pressed;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.abc_search_url_text_selected = global::BibleScreen.Droid.Resource.Color.abc_search_url_text_selected;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_action_bar_splitter = global::BibleScreen.Droid.Resource.Color.common_action_bar_splitter;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_dark_text_default = global::BibleScreen.Droid.Resource.Color.common_signin_btn_dark_text_default;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_dark_text_disabled = global::BibleScreen.Droid.Resource.Color.common_signin_btn_dark_text_disabled;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_dark_text_focused = global::BibleScreen.Droid.Resource.Color.common_signin_btn_dark_text_focused;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_dark_text_pressed = global::BibleScreen.Droid.Resource.Color.common_signin_btn_dark_text_pressed;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_default_background = global::BibleScreen.Droid.Resource.Color.common_signin_btn_default_background;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_light_text_default = global::BibleScreen.Droid.Resource.Color.common_signin_btn_light_text_default;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_light_text_disabled = global::BibleScreen.Droid.Resource.Color.common_signin_btn_light_text_disabled;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_light_text_focused = global::BibleScreen.Droid.Resource.Color.common_signin_btn_light_text_focused;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_light_text_pressed = global::BibleScreen.Droid.Resource.Color.common_signin_btn_light_text_pressed;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_text_dark = global::BibleScreen.Droid.Resource.Color.common_signin_btn_text_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.common_signin_btn_text_light = global::BibleScreen.Droid.Resource.Color.common_signin_btn_text_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_bright_foreground_disabled_holo_light = global::BibleScreen.Droid.Resource.Color.wallet_bright_foreground_disabled_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_bright_foreground_holo_dark = global::BibleScreen.Droid.Resource.Color.wallet_bright_foreground_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_bright_foreground_holo_light = global::BibleScreen.Droid.Resource.Color.wallet_bright_foreground_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_dim_foreground_disabled_holo_dark = global::BibleScreen.Droid.Resource.Color.wallet_dim_foreground_disabled_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_dim_foreground_holo_dark = global::BibleScreen.Droid.Resource.Color.wallet_dim_foreground_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_dim_foreground_inverse_disabled_holo_dark = global::BibleScreen.Droid.Resource.Color.wallet_dim_foreground_inverse_disabled_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_dim_foreground_inverse_holo_dark = global::BibleScreen.Droid.Resource.Color.wallet_dim_foreground_inverse_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_highlighted_text_holo_dark = global::BibleScreen.Droid.Resource.Color.wallet_highlighted_text_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_highlighted_text_holo_light = global::BibleScreen.Droid.Resource.Color.wallet_highlighted_text_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_hint_foreground_holo_dark = global::BibleScreen.Droid.Resource.Color.wallet_hint_foreground_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_hint_foreground_holo_light = global::BibleScreen.Droid.Resource.Color.wallet_hint_foreground_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_holo_blue_light = global::BibleScreen.Droid.Resource.Color.wallet_holo_blue_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_link_text_light = global::BibleScreen.Droid.Resource.Color.wallet_link_text_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_primary_text_holo_light = global::BibleScreen.Droid.Resource.Color.wallet_primary_text_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Color.wallet_secondary_text_holo_dark = global::BibleScreen.Droid.Resource.Color.wallet_secondary_text_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_action_bar_progress_bar_size = global::BibleScreen.Droid.Resource.Dimension.abc_action_bar_progress_bar_size;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_action_bar_stacked_max_height = global::BibleScreen.Droid.Resource.Dimension.abc_action_bar_stacked_max_height;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_action_bar_stacked_tab_max_width = global::BibleScreen.Droid.Resource.Dimension.abc_action_bar_stacked_tab_max_width;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_config_prefDialogWidth = global::BibleScreen.Droid.Resource.Dimension.abc_config_prefDialogWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_dropdownitem_icon_width = global::BibleScreen.Droid.Resource.Dimension.abc_dropdownitem_icon_width;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_dropdownitem_text_padding_left = global::BibleScreen.Droid.Resource.Dimension.abc_dropdownitem_text_padding_left;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_dropdownitem_text_padding_right = global::BibleScreen.Droid.Resource.Dimension.abc_dropdownitem_text_padding_right;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_panel_menu_list_width = global::BibleScreen.Droid.Resource.Dimension.abc_panel_menu_list_width;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_search_view_preferred_width = global::BibleScreen.Droid.Resource.Dimension.abc_search_view_preferred_width;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.abc_search_view_text_min_width = global::BibleScreen.Droid.Resource.Dimension.abc_search_view_text_min_width;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.dialog_fixed_height_major = global::BibleScreen.Droid.Resource.Dimension.dialog_fixed_height_major;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.dialog_fixed_height_minor = global::BibleScreen.Droid.Resource.Dimension.dialog_fixed_height_minor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.dialog_fixed_width_major = global::BibleScreen.Droid.Resource.Dimension.dialog_fixed_width_major;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Dimension.dialog_fixed_width_minor = global::BibleScreen.Droid.Resource.Dimension.dialog_fixed_width_minor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_ab_share_pack_holo_dark = global::BibleScreen.Droid.Resource.Drawable.abc_ab_share_pack_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_ab_share_pack_holo_light = global::BibleScreen.Droid.Resource.Drawable.abc_ab_share_pack_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_item_background_holo_dark = global::BibleScreen.Droid.Resource.Drawable.abc_item_background_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_item_background_holo_light = global::BibleScreen.Droid.Resource.Drawable.abc_item_background_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_focused_holo = global::BibleScreen.Droid.Resource.Drawable.abc_list_focused_holo;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_longpressed_holo = global::BibleScreen.Droid.Resource.Drawable.abc_list_longpressed_holo;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_pressed_holo_dark = global::BibleScreen.Droid.Resource.Drawable.abc_list_pressed_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_pressed_holo_light = global::BibleScreen.Droid.Resource.Drawable.abc_list_pressed_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_selector_background_transition_holo_dark = global::BibleScreen.Droid.Resource.Drawable.abc_list_selector_background_transition_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_selector_background_transition_holo_light = global::BibleScreen.Droid.Resource.Drawable.abc_list_selector_background_transition_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_selector_disabled_holo_dark = global::BibleScreen.Droid.Resource.Drawable.abc_list_selector_disabled_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_selector_disabled_holo_light = global::BibleScreen.Droid.Resource.Drawable.abc_list_selector_disabled_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_selector_holo_dark = global::BibleScreen.Droid.Resource.Drawable.abc_list_selector_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.abc_list_selector_holo_light = global::BibleScreen.Droid.Resource.Drawable.abc_list_selector_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_disabled_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_disabled_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_disabled_focus_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_disabled_focus_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_disabled_focus_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_disabled_focus_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_disabled_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_disabled_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_focus_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_focus_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_focus_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_focus_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_normal_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_normal_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_normal_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_normal_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_pressed_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_pressed_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_icon_pressed_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_icon_pressed_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_disabled_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_disabled_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_disabled_focus_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_disabled_focus_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_disabled_focus_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_disabled_focus_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_disabled_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_disabled_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_focus_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_focus_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_focus_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_focus_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_normal_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_normal_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_normal_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_normal_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_pressed_dark = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_pressed_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.common_signin_btn_text_pressed_light = global::BibleScreen.Droid.Resource.Drawable.common_signin_btn_text_pressed_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.ic_plusone_medium_off_client = global::BibleScreen.Droid.Resource.Drawable.ic_plusone_medium_off_client;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.ic_plusone_small_off_client = global::BibleScreen.Droid.Resource.Drawable.ic_plusone_small_off_client;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.ic_plusone_standard_off_client = global::BibleScreen.Droid.Resource.Drawable.ic_plusone_standard_off_client;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.ic_plusone_tall_off_client = global::BibleScreen.Droid.Resource.Drawable.ic_plusone_tall_off_client;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_audio_vol = global::BibleScreen.Droid.Resource.Drawable.mr_ic_audio_vol;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_connecting_holo_dark = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_connecting_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_connecting_holo_light = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_connecting_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_disabled_holo_dark = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_disabled_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_disabled_holo_light = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_disabled_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_holo_dark = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_holo_light = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_off_holo_dark = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_off_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_off_holo_light = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_off_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_on_0_holo_dark = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_on_0_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_on_0_holo_light = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_on_0_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_on_1_holo_dark = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_on_1_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_on_1_holo_light = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_on_1_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_on_2_holo_dark = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_on_2_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_on_2_holo_light = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_on_2_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_on_holo_dark = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_on_holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.mr_ic_media_route_on_holo_light = global::BibleScreen.Droid.Resource.Drawable.mr_ic_media_route_on_holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.powered_by_google_dark = global::BibleScreen.Droid.Resource.Drawable.powered_by_google_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Drawable.powered_by_google_light = global::BibleScreen.Droid.Resource.Drawable.powered_by_google_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_bar = global::BibleScreen.Droid.Resource.Id.action_bar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_bar_activity_content = global::BibleScreen.Droid.Resource.Id.action_bar_activity_content;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_bar_container = global::BibleScreen.Droid.Resource.Id.action_bar_container;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_bar_root = global::BibleScreen.Droid.Resource.Id.action_bar_root;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_bar_subtitle = global::BibleScreen.Droid.Resource.Id.action_bar_subtitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_bar_title = global::BibleScreen.Droid.Resource.Id.action_bar_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_context_bar = global::BibleScreen.Droid.Resource.Id.action_context_bar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_menu_divider = global::BibleScreen.Droid.Resource.Id.action_menu_divider;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_menu_presenter = global::BibleScreen.Droid.Resource.Id.action_menu_presenter;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.action_mode_close_button = global::BibleScreen.Droid.Resource.Id.action_mode_close_button;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.activity_chooser_view_content = global::BibleScreen.Droid.Resource.Id.activity_chooser_view_content;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.always = global::BibleScreen.Droid.Resource.Id.always;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.beginning = global::BibleScreen.Droid.Resource.Id.beginning;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.book_now = global::BibleScreen.Droid.Resource.Id.book_now;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.buyButton = global::BibleScreen.Droid.Resource.Id.buyButton;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.buy_now = global::BibleScreen.Droid.Resource.Id.buy_now;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.buy_with_google = global::BibleScreen.Droid.Resource.Id.buy_with_google;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.checkbox = global::BibleScreen.Droid.Resource.Id.checkbox;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.classic = global::BibleScreen.Droid.Resource.Id.classic;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.collapseActionView = global::BibleScreen.Droid.Resource.Id.collapseActionView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.default_activity_button = global::BibleScreen.Droid.Resource.Id.default_activity_button;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.dialog = global::BibleScreen.Droid.Resource.Id.dialog;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.disableHome = global::BibleScreen.Droid.Resource.Id.disableHome;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.dropdown = global::BibleScreen.Droid.Resource.Id.dropdown;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.edit_query = global::BibleScreen.Droid.Resource.Id.edit_query;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.end = global::BibleScreen.Droid.Resource.Id.end;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.expand_activities_button = global::BibleScreen.Droid.Resource.Id.expand_activities_button;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.expanded_menu = global::BibleScreen.Droid.Resource.Id.expanded_menu;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.grayscale = global::BibleScreen.Droid.Resource.Id.grayscale;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.holo_dark = global::BibleScreen.Droid.Resource.Id.holo_dark;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.holo_light = global::BibleScreen.Droid.Resource.Id.holo_light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.home = global::BibleScreen.Droid.Resource.Id.home;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.homeAsUp = global::BibleScreen.Droid.Resource.Id.homeAsUp;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.hybrid = global::BibleScreen.Droid.Resource.Id.hybrid;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.icon = global::BibleScreen.Droid.Resource.Id.icon;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.ifRoom = global::BibleScreen.Droid.Resource.Id.ifRoom;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.image = global::BibleScreen.Droid.Resource.Id.image;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.listMode = global::BibleScreen.Droid.Resource.Id.listMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.list_item = global::BibleScreen.Droid.Resource.Id.list_item;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.match_parent = global::BibleScreen.Droid.Resource.Id.match_parent;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.media_route_control_frame = global::BibleScreen.Droid.Resource.Id.media_route_control_frame;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.media_route_disconnect_button = global::BibleScreen.Droid.Resource.Id.media_route_disconnect_button;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.media_route_list = global::BibleScreen.Droid.Resource.Id.media_route_list;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.media_route_volume_layout = global::BibleScreen.Droid.Resource.Id.media_route_volume_layout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.media_route_volume_slider = global::BibleScreen.Droid.Resource.Id.media_route_volume_slider;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.middle = global::BibleScreen.Droid.Resource.Id.middle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.monochrome = global::BibleScreen.Droid.Resource.Id.monochrome;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.never = global::BibleScreen.Droid.Resource.Id.never;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.none = global::BibleScreen.Droid.Resource.Id.none;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.normal = global::BibleScreen.Droid.Resource.Id.normal;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.production = global::BibleScreen.Droid.Resource.Id.production;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.progress_circular = global::BibleScreen.Droid.Resource.Id.progress_circular;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.progress_horizontal = global::BibleScreen.Droid.Resource.Id.progress_horizontal;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.radio = global::BibleScreen.Droid.Resource.Id.radio;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.sandbox = global::BibleScreen.Droid.Resource.Id.sandbox;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.satellite = global::BibleScreen.Droid.Resource.Id.satellite;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_badge = global::BibleScreen.Droid.Resource.Id.search_badge;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_bar = global::BibleScreen.Droid.Resource.Id.search_bar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_button = global::BibleScreen.Droid.Resource.Id.search_button;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_close_btn = global::BibleScreen.Droid.Resource.Id.search_close_btn;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_edit_frame = global::BibleScreen.Droid.Resource.Id.search_edit_frame;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_go_btn = global::BibleScreen.Droid.Resource.Id.search_go_btn;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_mag_icon = global::BibleScreen.Droid.Resource.Id.search_mag_icon;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_plate = global::BibleScreen.Droid.Resource.Id.search_plate;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_src_text = global::BibleScreen.Droid.Resource.Id.search_src_text;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.search_voice_btn = global::BibleScreen.Droid.Resource.Id.search_voice_btn;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.selectionDetails = global::BibleScreen.Droid.Resource.Id.selectionDetails;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.shortcut = global::BibleScreen.Droid.Resource.Id.shortcut;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.showCustom = global::BibleScreen.Droid.Resource.Id.showCustom;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.showHome = global::BibleScreen.Droid.Resource.Id.showHome;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.showTitle = global::BibleScreen.Droid.Resource.Id.showTitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.split_action_bar = global::BibleScreen.Droid.Resource.Id.split_action_bar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.strict_sandbox = global::BibleScreen.Droid.Resource.Id.strict_sandbox;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.submit_area = global::BibleScreen.Droid.Resource.Id.submit_area;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.tabMode = global::BibleScreen.Droid.Resource.Id.tabMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.terrain = global::BibleScreen.Droid.Resource.Id.terrain;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.title = global::BibleScreen.Droid.Resource.Id.title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.up = global::BibleScreen.Droid.Resource.Id.up;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.useLogo = global::BibleScreen.Droid.Resource.Id.useLogo;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.withText = global::BibleScreen.Droid.Resource.Id.withText;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Id.wrap_content = global::BibleScreen.Droid.Resource.Id.wrap_content;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Integer.abc_max_action_buttons = global::BibleScreen.Droid.Resource.Integer.abc_max_action_buttons;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Integer.google_play_services_version = global::BibleScreen.Droid.Resource.Integer.google_play_services_version;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_action_bar_title_item = global::BibleScreen.Droid.Resource.Layout.abc_action_bar_title_item;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_action_bar_view_list_nav_layout = global::BibleScreen.Droid.Resource.Layout.abc_action_bar_view_list_nav_layout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_action_menu_item_layout = global::BibleScreen.Droid.Resource.Layout.abc_action_menu_item_layout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_action_menu_layout = global::BibleScreen.Droid.Resource.Layout.abc_action_menu_layout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_action_mode_bar = global::BibleScreen.Droid.Resource.Layout.abc_action_mode_bar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_activity_chooser_view = global::BibleScreen.Droid.Resource.Layout.abc_activity_chooser_view;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_activity_chooser_view_include = global::BibleScreen.Droid.Resource.Layout.abc_activity_chooser_view_include;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_activity_chooser_view_list_item = global::BibleScreen.Droid.Resource.Layout.abc_activity_chooser_view_list_item;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_expanded_menu_layout = global::BibleScreen.Droid.Resource.Layout.abc_expanded_menu_layout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_list_menu_item_checkbox = global::BibleScreen.Droid.Resource.Layout.abc_list_menu_item_checkbox;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_list_menu_item_icon = global::BibleScreen.Droid.Resource.Layout.abc_list_menu_item_icon;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_list_menu_item_layout = global::BibleScreen.Droid.Resource.Layout.abc_list_menu_item_layout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_list_menu_item_radio = global::BibleScreen.Droid.Resource.Layout.abc_list_menu_item_radio;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_popup_menu_item_layout = global::BibleScreen.Droid.Resource.Layout.abc_popup_menu_item_layout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_search_dropdown_item_icons_2line = global::BibleScreen.Droid.Resource.Layout.abc_search_dropdown_item_icons_2line;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.abc_search_view = global::BibleScreen.Droid.Resource.Layout.abc_search_view;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.mr_media_route_chooser_dialog = global::BibleScreen.Droid.Resource.Layout.mr_media_route_chooser_dialog;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.mr_media_route_controller_dialog = global::BibleScreen.Droid.Resource.Layout.mr_media_route_controller_dialog;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.mr_media_route_list_item = global::BibleScreen.Droid.Resource.Layout.mr_media_route_list_item;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Layout.support_simple_spinner_dropdown_item = global::BibleScreen.Droid.Resource.Layout.support_simple_spinner_dropdown_item;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_action_bar_home_description = global::BibleScreen.Droid.Resource.String.abc_action_bar_home_description;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_action_bar_up_description = global::BibleScreen.Droid.Resource.String.abc_action_bar_up_description;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_action_menu_overflow_description = global::BibleScreen.Droid.Resource.String.abc_action_menu_overflow_description;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_action_mode_done = global::BibleScreen.Droid.Resource.String.abc_action_mode_done;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_activity_chooser_view_see_all = global::BibleScreen.Droid.Resource.String.abc_activity_chooser_view_see_all;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_activitychooserview_choose_application = global::BibleScreen.Droid.Resource.String.abc_activitychooserview_choose_application;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_searchview_description_clear = global::BibleScreen.Droid.Resource.String.abc_searchview_description_clear;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_searchview_description_query = global::BibleScreen.Droid.Resource.String.abc_searchview_description_query;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_searchview_description_search = global::BibleScreen.Droid.Resource.String.abc_searchview_description_search;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_searchview_description_submit = global::BibleScreen.Droid.Resource.String.abc_searchview_description_submit;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_searchview_description_voice = global::BibleScreen.Droid.Resource.String.abc_searchview_description_voice;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_shareactionprovider_share_with = global::BibleScreen.Droid.Resource.String.abc_shareactionprovider_share_with;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.abc_shareactionprovider_share_with_application = global::BibleScreen.Droid.Resource.String.abc_shareactionprovider_share_with_application;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_enable_button = global::BibleScreen.Droid.Resource.String.common_google_play_services_enable_button;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_enable_text = global::BibleScreen.Droid.Resource.String.common_google_play_services_enable_text;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_enable_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_enable_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_error_notification_requested_by_msg = global::BibleScreen.Droid.Resource.String.common_google_play_services_error_notification_requested_by_msg;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_install_button = global::BibleScreen.Droid.Resource.String.common_google_play_services_install_button;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_install_text_phone = global::BibleScreen.Droid.Resource.String.common_google_play_services_install_text_phone;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_install_text_tablet = global::BibleScreen.Droid.Resource.String.common_google_play_services_install_text_tablet;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_install_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_install_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_invalid_account_text = global::BibleScreen.Droid.Resource.String.common_google_play_services_invalid_account_text;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_invalid_account_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_invalid_account_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_needs_enabling_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_needs_enabling_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_network_error_text = global::BibleScreen.Droid.Resource.String.common_google_play_services_network_error_text;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_network_error_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_network_error_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_notification_needs_installation_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_notification_needs_installation_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_notification_needs_update_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_notification_needs_update_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_notification_ticker = global::BibleScreen.Droid.Resource.String.common_google_play_services_notification_ticker;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_unknown_issue = global::BibleScreen.Droid.Resource.String.common_google_play_services_unknown_issue;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_unsupported_text = global::BibleScreen.Droid.Resource.String.common_google_play_services_unsupported_text;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_unsupported_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_unsupported_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_update_button = global::BibleScreen.Droid.Resource.String.common_google_play_services_update_button;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_update_text = global::BibleScreen.Droid.Resource.String.common_google_play_services_update_text;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_google_play_services_update_title = global::BibleScreen.Droid.Resource.String.common_google_play_services_update_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_signin_button_text = global::BibleScreen.Droid.Resource.String.common_signin_button_text;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.common_signin_button_text_long = global::BibleScreen.Droid.Resource.String.common_signin_button_text_long;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.library_name = global::BibleScreen.Droid.Resource.String.library_name;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.mr_media_route_button_content_description = global::BibleScreen.Droid.Resource.String.mr_media_route_button_content_description;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.mr_media_route_chooser_searching = global::BibleScreen.Droid.Resource.String.mr_media_route_chooser_searching;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.mr_media_route_chooser_title = global::BibleScreen.Droid.Resource.String.mr_media_route_chooser_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.mr_media_route_controller_disconnect = global::BibleScreen.Droid.Resource.String.mr_media_route_controller_disconnect;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.mr_system_route_name = global::BibleScreen.Droid.Resource.String.mr_system_route_name;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.mr_user_route_category_name = global::BibleScreen.Droid.Resource.String.mr_user_route_category_name;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.String.wallet_buy_button_place_holder = global::BibleScreen.Droid.Resource.String.wallet_buy_button_place_holder;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Light_SearchResult_Subtitle = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Light_SearchResult_Subtitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Light_SearchResult_Title = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Light_SearchResult_Title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Light_Widget_PopupMenu_Large;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Light_Widget_PopupMenu_Small;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_SearchResult_Subtitle = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_SearchResult_Subtitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_SearchResult_Title = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_SearchResult_Title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Menu = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Menu;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Subtitle = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Subtitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Title = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionMode_Subtitle = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionMode_Subtitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionMode_Title = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionMode_Title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_DropDownItem = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_DropDownItem;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_PopupMenu_Large = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_PopupMenu_Large;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_AppCompat_Widget_PopupMenu_Small = global::BibleScreen.Droid.Resource.Style.TextAppearance_AppCompat_Widget_PopupMenu_Small;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.TextAppearance_Widget_AppCompat_ExpandedMenu_Item = global::BibleScreen.Droid.Resource.Style.TextAppearance_Widget_AppCompat_ExpandedMenu_Item;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_AppCompat = global::BibleScreen.Droid.Resource.Style.Theme_AppCompat;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_AppCompat_CompactMenu = global::BibleScreen.Droid.Resource.Style.Theme_AppCompat_CompactMenu;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_AppCompat_DialogWhenLarge = global::BibleScreen.Droid.Resource.Style.Theme_AppCompat_DialogWhenLarge;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_AppCompat_Light = global::BibleScreen.Droid.Resource.Style.Theme_AppCompat_Light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_AppCompat_Light_DarkActionBar = global::BibleScreen.Droid.Resource.Style.Theme_AppCompat_Light_DarkActionBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_AppCompat_Light_DialogWhenLarge = global::BibleScreen.Droid.Resource.Style.Theme_AppCompat_Light_DialogWhenLarge;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_IAPTheme = global::BibleScreen.Droid.Resource.Style.Theme_IAPTheme;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_MediaRouter = global::BibleScreen.Droid.Resource.Style.Theme_MediaRouter;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Theme_MediaRouter_Light = global::BibleScreen.Droid.Resource.Style.Theme_MediaRouter_Light;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.WalletFragmentDefaultButtonTextAppearance = global::BibleScreen.Droid.Resource.Style.WalletFragmentDefaultButtonTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.WalletFragmentDefaultDetailsHeaderTextAppearance = global::BibleScreen.Droid.Resource.Style.WalletFragmentDefaultDetailsHeaderTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.WalletFragmentDefaultDetailsTextAppearance = global::BibleScreen.Droid.Resource.Style.WalletFragmentDefaultDetailsTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.WalletFragmentDefaultStyle = global::BibleScreen.Droid.Resource.Style.WalletFragmentDefaultStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionBar = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionBar_Solid = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionBar_Solid;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionBar_TabBar = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionBar_TabBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionBar_TabText = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionBar_TabText;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionBar_TabView = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionBar_TabView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionButton = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionButton;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionButton_CloseMode = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionButton_CloseMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionButton_Overflow = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionButton_Overflow;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActionMode = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActionMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ActivityChooserView = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ActivityChooserView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_AutoCompleteTextView = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_AutoCompleteTextView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_DropDownItem_Spinner = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_DropDownItem_Spinner;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar_Solid = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar_Solid;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar_Solid_Inverse = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar_Solid_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar_TabBar = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar_TabBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar_TabBar_Inverse = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar_TabBar_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar_TabText = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar_TabText;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar_TabText_Inverse = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar_TabText_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar_TabView = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar_TabView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionBar_TabView_Inverse = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionBar_TabView_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionButton = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionButton;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionButton_CloseMode = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionButton_CloseMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionButton_Overflow = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionButton_Overflow;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActionMode_Inverse = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActionMode_Inverse;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ActivityChooserView = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ActivityChooserView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_AutoCompleteTextView = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_AutoCompleteTextView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_DropDownItem_Spinner = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_DropDownItem_Spinner;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ListPopupWindow = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ListPopupWindow;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_ListView_DropDown = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_ListView_DropDown;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_PopupMenu = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_PopupMenu;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Light_Spinner_DropDown_ActionBar = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Light_Spinner_DropDown_ActionBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ListPopupWindow = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ListPopupWindow;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ListView_DropDown = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ListView_DropDown;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ListView_Menu = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ListView_Menu;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_PopupMenu = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_PopupMenu;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ProgressBar = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ProgressBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_ProgressBar_Horizontal = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_ProgressBar_Horizontal;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_AppCompat_Spinner_DropDown_ActionBar = global::BibleScreen.Droid.Resource.Style.Widget_AppCompat_Spinner_DropDown_ActionBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_MediaRouter_Light_MediaRouteButton = global::BibleScreen.Droid.Resource.Style.Widget_MediaRouter_Light_MediaRouteButton;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Style.Widget_MediaRouter_MediaRouteButton = global::BibleScreen.Droid.Resource.Style.Widget_MediaRouter_MediaRouteButton;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar = global::BibleScreen.Droid.Resource.Styleable.ActionBar;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_background = global::BibleScreen.Droid.Resource.Styleable.ActionBar_background;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_backgroundSplit = global::BibleScreen.Droid.Resource.Styleable.ActionBar_backgroundSplit;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_backgroundStacked = global::BibleScreen.Droid.Resource.Styleable.ActionBar_backgroundStacked;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_customNavigationLayout = global::BibleScreen.Droid.Resource.Styleable.ActionBar_customNavigationLayout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_displayOptions = global::BibleScreen.Droid.Resource.Styleable.ActionBar_displayOptions;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_divider = global::BibleScreen.Droid.Resource.Styleable.ActionBar_divider;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_height = global::BibleScreen.Droid.Resource.Styleable.ActionBar_height;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_homeLayout = global::BibleScreen.Droid.Resource.Styleable.ActionBar_homeLayout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_icon = global::BibleScreen.Droid.Resource.Styleable.ActionBar_icon;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_indeterminateProgressStyle = global::BibleScreen.Droid.Resource.Styleable.ActionBar_indeterminateProgressStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_itemPadding = global::BibleScreen.Droid.Resource.Styleable.ActionBar_itemPadding;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_logo = global::BibleScreen.Droid.Resource.Styleable.ActionBar_logo;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_navigationMode = global::BibleScreen.Droid.Resource.Styleable.ActionBar_navigationMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_progressBarPadding = global::BibleScreen.Droid.Resource.Styleable.ActionBar_progressBarPadding;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_progressBarStyle = global::BibleScreen.Droid.Resource.Styleable.ActionBar_progressBarStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_subtitle = global::BibleScreen.Droid.Resource.Styleable.ActionBar_subtitle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_subtitleTextStyle = global::BibleScreen.Droid.Resource.Styleable.ActionBar_subtitleTextStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_title = global::BibleScreen.Droid.Resource.Styleable.ActionBar_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBar_titleTextStyle = global::BibleScreen.Droid.Resource.Styleable.ActionBar_titleTextStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBarLayout = global::BibleScreen.Droid.Resource.Styleable.ActionBarLayout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionBarLayout_android_layout_gravity = global::BibleScreen.Droid.Resource.Styleable.ActionBarLayout_android_layout_gravity;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMenuItemView = global::BibleScreen.Droid.Resource.Styleable.ActionMenuItemView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMenuItemView_android_minWidth = global::BibleScreen.Droid.Resource.Styleable.ActionMenuItemView_android_minWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMenuView = global::BibleScreen.Droid.Resource.Styleable.ActionMenuView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMode = global::BibleScreen.Droid.Resource.Styleable.ActionMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMode_background = global::BibleScreen.Droid.Resource.Styleable.ActionMode_background;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMode_backgroundSplit = global::BibleScreen.Droid.Resource.Styleable.ActionMode_backgroundSplit;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMode_height = global::BibleScreen.Droid.Resource.Styleable.ActionMode_height;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMode_subtitleTextStyle = global::BibleScreen.Droid.Resource.Styleable.ActionMode_subtitleTextStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActionMode_titleTextStyle = global::BibleScreen.Droid.Resource.Styleable.ActionMode_titleTextStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActivityChooserView = global::BibleScreen.Droid.Resource.Styleable.ActivityChooserView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActivityChooserView_expandActivityOverflowButtonDrawable = global::BibleScreen.Droid.Resource.Styleable.ActivityChooserView_expandActivityOverflowButtonDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.ActivityChooserView_initialActivityCount = global::BibleScreen.Droid.Resource.Styleable.ActivityChooserView_initialActivityCount;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.AdsAttrs = global::BibleScreen.Droid.Resource.Styleable.AdsAttrs;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.AdsAttrs_adSize = global::BibleScreen.Droid.Resource.Styleable.AdsAttrs_adSize;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.AdsAttrs_adSizes = global::BibleScreen.Droid.Resource.Styleable.AdsAttrs_adSizes;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.AdsAttrs_adUnitId = global::BibleScreen.Droid.Resource.Styleable.AdsAttrs_adUnitId;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.CompatTextView = global::BibleScreen.Droid.Resource.Styleable.CompatTextView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.CompatTextView_textAllCaps = global::BibleScreen.Droid.Resource.Styleable.CompatTextView_textAllCaps;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs = global::BibleScreen.Droid.Resource.Styleable.MapAttrs;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_cameraBearing = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_cameraBearing;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_cameraTargetLat = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_cameraTargetLat;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_cameraTargetLng = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_cameraTargetLng;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_cameraTilt = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_cameraTilt;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_cameraZoom = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_cameraZoom;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_mapType = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_mapType;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_uiCompass = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_uiCompass;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_uiRotateGestures = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_uiRotateGestures;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_uiScrollGestures = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_uiScrollGestures;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_uiTiltGestures = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_uiTiltGestures;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_uiZoomControls = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_uiZoomControls;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_uiZoomGestures = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_uiZoomGestures;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_useViewLifecycle = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_useViewLifecycle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MapAttrs_zOrderOnTop = global::BibleScreen.Droid.Resource.Styleable.MapAttrs_zOrderOnTop;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MediaRouteButton = global::BibleScreen.Droid.Resource.Styleable.MediaRouteButton;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MediaRouteButton_android_minHeight = global::BibleScreen.Droid.Resource.Styleable.MediaRouteButton_android_minHeight;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MediaRouteButton_android_minWidth = global::BibleScreen.Droid.Resource.Styleable.MediaRouteButton_android_minWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MediaRouteButton_externalRouteEnabledDrawable = global::BibleScreen.Droid.Resource.Styleable.MediaRouteButton_externalRouteEnabledDrawable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuGroup = global::BibleScreen.Droid.Resource.Styleable.MenuGroup;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuGroup_android_checkableBehavior = global::BibleScreen.Droid.Resource.Styleable.MenuGroup_android_checkableBehavior;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuGroup_android_enabled = global::BibleScreen.Droid.Resource.Styleable.MenuGroup_android_enabled;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuGroup_android_id = global::BibleScreen.Droid.Resource.Styleable.MenuGroup_android_id;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuGroup_android_menuCategory = global::BibleScreen.Droid.Resource.Styleable.MenuGroup_android_menuCategory;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuGroup_android_orderInCategory = global::BibleScreen.Droid.Resource.Styleable.MenuGroup_android_orderInCategory;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuGroup_android_visible = global::BibleScreen.Droid.Resource.Styleable.MenuGroup_android_visible;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem = global::BibleScreen.Droid.Resource.Styleable.MenuItem;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_actionLayout = global::BibleScreen.Droid.Resource.Styleable.MenuItem_actionLayout;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_actionProviderClass = global::BibleScreen.Droid.Resource.Styleable.MenuItem_actionProviderClass;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_actionViewClass = global::BibleScreen.Droid.Resource.Styleable.MenuItem_actionViewClass;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_alphabeticShortcut = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_alphabeticShortcut;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_checkable = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_checkable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_checked = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_checked;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_enabled = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_enabled;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_icon = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_icon;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_id = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_id;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_menuCategory = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_menuCategory;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_numericShortcut = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_numericShortcut;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_onClick = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_onClick;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_orderInCategory = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_orderInCategory;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_title = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_title;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_titleCondensed = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_titleCondensed;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_android_visible = global::BibleScreen.Droid.Resource.Styleable.MenuItem_android_visible;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuItem_showAsAction = global::BibleScreen.Droid.Resource.Styleable.MenuItem_showAsAction;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuView = global::BibleScreen.Droid.Resource.Styleable.MenuView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuView_android_headerBackground = global::BibleScreen.Droid.Resource.Styleable.MenuView_android_headerBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuView_android_horizontalDivider = global::BibleScreen.Droid.Resource.Styleable.MenuView_android_horizontalDivider;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuView_android_itemBackground = global::BibleScreen.Droid.Resource.Styleable.MenuView_android_itemBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuView_android_itemIconDisabledAlpha = global::BibleScreen.Droid.Resource.Styleable.MenuView_android_itemIconDisabledAlpha;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuView_android_itemTextAppearance = global::BibleScreen.Droid.Resource.Styleable.MenuView_android_itemTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuView_android_verticalDivider = global::BibleScreen.Droid.Resource.Styleable.MenuView_android_verticalDivider;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.MenuView_android_windowAnimationStyle = global::BibleScreen.Droid.Resource.Styleable.MenuView_android_windowAnimationStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.SearchView = global::BibleScreen.Droid.Resource.Styleable.SearchView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.SearchView_android_imeOptions = global::BibleScreen.Droid.Resource.Styleable.SearchView_android_imeOptions;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.SearchView_android_inputType = global::BibleScreen.Droid.Resource.Styleable.SearchView_android_inputType;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.SearchView_android_maxWidth = global::BibleScreen.Droid.Resource.Styleable.SearchView_android_maxWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.SearchView_iconifiedByDefault = global::BibleScreen.Droid.Resource.Styleable.SearchView_iconifiedByDefault;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.SearchView_queryHint = global::BibleScreen.Droid.Resource.Styleable.SearchView_queryHint;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner = global::BibleScreen.Droid.Resource.Styleable.Spinner;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_android_dropDownHorizontalOffset = global::BibleScreen.Droid.Resource.Styleable.Spinner_android_dropDownHorizontalOffset;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_android_dropDownSelector = global::BibleScreen.Droid.Resource.Styleable.Spinner_android_dropDownSelector;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_android_dropDownVerticalOffset = global::BibleScreen.Droid.Resource.Styleable.Spinner_android_dropDownVerticalOffset;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_android_dropDownWidth = global::BibleScreen.Droid.Resource.Styleable.Spinner_android_dropDownWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_android_gravity = global::BibleScreen.Droid.Resource.Styleable.Spinner_android_gravity;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_android_popupBackground = global::BibleScreen.Droid.Resource.Styleable.Spinner_android_popupBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_disableChildrenWhenDisabled = global::BibleScreen.Droid.Resource.Styleable.Spinner_disableChildrenWhenDisabled;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_popupPromptView = global::BibleScreen.Droid.Resource.Styleable.Spinner_popupPromptView;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_prompt = global::BibleScreen.Droid.Resource.Styleable.Spinner_prompt;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Spinner_spinnerMode = global::BibleScreen.Droid.Resource.Styleable.Spinner_spinnerMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Theme = global::BibleScreen.Droid.Resource.Styleable.Theme;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Theme_actionDropDownStyle = global::BibleScreen.Droid.Resource.Styleable.Theme_actionDropDownStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Theme_dropdownListPreferredItemHeight = global::BibleScreen.Droid.Resource.Styleable.Theme_dropdownListPreferredItemHeight;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Theme_listChoiceBackgroundIndicator = global::BibleScreen.Droid.Resource.Styleable.Theme_listChoiceBackgroundIndicator;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Theme_panelMenuListTheme = global::BibleScreen.Droid.Resource.Styleable.Theme_panelMenuListTheme;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Theme_panelMenuListWidth = global::BibleScreen.Droid.Resource.Styleable.Theme_panelMenuListWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.Theme_popupMenuStyle = global::BibleScreen.Droid.Resource.Styleable.Theme_popupMenuStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.View = global::BibleScreen.Droid.Resource.Styleable.View;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.View_android_focusable = global::BibleScreen.Droid.Resource.Styleable.View_android_focusable;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.View_paddingEnd = global::BibleScreen.Droid.Resource.Styleable.View_paddingEnd;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.View_paddingStart = global::BibleScreen.Droid.Resource.Styleable.View_paddingStart;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentOptions = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentOptions;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentOptions_environment = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentOptions_environment;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentOptions_fragmentMode = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentOptions_fragmentMode;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentOptions_fragmentStyle = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentOptions_fragmentStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_buyButtonAppearance = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_buyButtonAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_buyButtonHeight = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_buyButtonHeight;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_buyButtonText = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_buyButtonText;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_buyButtonWidth = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_buyButtonWidth;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsBackground = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsButtonBackground = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsButtonBackground;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsButtonTextAppearance = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsButtonTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsHeaderTextAppearance = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsHeaderTextAppearance;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsLogoImageType = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsLogoImageType;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsLogoTextColor = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsLogoTextColor;
			global::Lorvinix.Mobile.ViewModels.Android.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsTextAppearance = global::BibleScreen.Droid.Resource.Styleable.WalletFragmentStyle_maskedWalletDetailsTextAppearance;
			global::Mindscape.Raygun4Net.Xamarin.Android.Resource.String.library_name = global::BibleScreen.Droid.Resource.String.library_name;
			global::ModernHttpClient.Resource.String.library_name = global::BibleScreen.Droid.Resource.String.library_name;
			global::Splat.Resource.String.library_name = global::BibleScreen.Droid.Resource.String.library_name;
		}
		
		public class Animation
		{
			public const int abc_fade_in = 2130968576;
			
			public const int abc_fade_out = 2130968577;
			
			public const int abc_slide_in_bottom = 2130968578;
			
			public const int abc_slide_in_top = 2130968579;
			
			public const int abc_slide_out_bottom = 2130968580;
			
			public const int abc_slide_out_top = 2130968581;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Attribute
		{
			public const int GroupItemTemplate = 2130772120;
			public const int MvxBind = 2130772115;
			public const int MvxDropDownItemTemplate = 2130772119;
			public const int MvxItemTemplate = 2130772118;
			public const int MvxLang = 2130772116;
			public const int MvxSource = 2130772121;
			public const int MvxTemplate = 2130772117;
			public const int PrimaryListTextStyle = 2130772122;
			public const int actionBarDivider = 2130771988;
			public const int actionBarItemBackground = 2130771989;
			public const int actionBarSize = 2130771987;
			public const int actionBarSplitStyle = 2130771985;
			public const int actionBarStyle = 2130771984;
			public const int actionBarTabBarStyle = 2130771981;
			public const int actionBarTabStyle = 2130771980;
			public const int actionBarTabTextStyle = 2130771982;
			public const int actionBarWidgetTheme = 2130771986;
			public const int actionButtonStyle = 2130771995;
			public const int actionDropDownStyle = 2130772044;
			public const int actionLayout = 2130772051;
			public const int actionMenuTextAppearance = 2130771990;
			public const int actionMenuTextColor = 2130771991;
			public const int actionModeBackground = 2130772033;
			public const int actionModeCloseButtonStyle = 2130772032;
			public const int actionModeCloseDrawable = 2130772035;
			public const int actionModeCopyDrawable = 2130772037;
			public const int actionModeCutDrawable = 2130772036;
			public const int actionModeFindDrawable = 2130772041;
			public const int actionModePasteDrawable = 2130772038;
			public const int actionModePopupWindowStyle = 2130772043;
			public const int actionModeSelectAllDrawable = 2130772039;
			public const int actionModeShareDrawable = 2130772040;
			public const int actionModeSplitBackground = 2130772034;
			public const int actionModeStyle = 2130772031;
			public const int actionModeWebSearchDrawable = 2130772042;
			public const int actionOverflowButtonStyle = 2130771983;
			public const int actionProviderClass = 2130772053;
			public const int actionViewClass = 2130772052;
			public const int activityChooserViewStyle = 2130772081;
			public const int adSize = 2130772083;
			public const int adSizes = 2130772084;
			public const int adUnitId = 2130772085;
			public const int background = 2130772020;
			public const int backgroundSplit = 2130772022;
			public const int backgroundStacked = 2130772021;
			public const int buttonBarButtonStyle = 2130771997;
			public const int buttonBarStyle = 2130771996;
			public const int buyButtonAppearance = 2130772107;
			public const int buyButtonHeight = 2130772104;
			public const int buyButtonText = 2130772106;
			public const int buyButtonWidth = 2130772105;
			public const int cameraBearing = 2130772087;
			public const int cameraTargetLat = 2130772088;
			public const int cameraTargetLng = 2130772089;
			public const int cameraTilt = 2130772090;
			public const int cameraZoom = 2130772091;
			public const int customNavigationLayout = 2130772023;
			public const int disableChildrenWhenDisabled = 2130772057;
			public const int displayOptions = 2130772013;
			public const int divider = 2130772019;
			public const int dividerHorizontal = 2130772000;
			public const int dividerPadding = 2130772059;
			public const int dividerVertical = 2130771999;
			public const int dropDownListViewStyle = 2130772006;
			public const int dropdownListPreferredItemHeight = 2130772045;
			public const int environment = 2130772101;
			public const int expandActivityOverflowButtonDrawable = 2130772080;
			public const int externalRouteEnabledDrawable = 2130771968;
			public const int fragmentMode = 2130772103;
			public const int fragmentStyle = 2130772102;
			public const int headerStyle = 2130772123;
			public const int height = 2130772011;
			public const int homeAsUpIndicator = 2130771992;
			public const int homeLayout = 2130772024;
			public const int icon = 2130772017;
			public const int iconifiedByDefault = 2130772063;
			public const int indeterminateProgressStyle = 2130772026;
			public const int initialActivityCount = 2130772079;
			public const int isLightTheme = 2130772062;
			public const int itemPadding = 2130772028;
			public const int listChoiceBackgroundIndicator = 2130772049;
			public const int listPopupWindowStyle = 2130772007;
			public const int listPreferredItemHeight = 2130772001;
			public const int listPreferredItemHeightLarge = 2130772003;
			public const int listPreferredItemHeightSmall = 2130772002;
			public const int listPreferredItemPaddingLeft = 2130772004;
			public const int listPreferredItemPaddingRight = 2130772005;
			public const int listViewItemButtonStyle = 2130772124;
			public const int logo = 2130772018;
			public const int mapType = 2130772086;
			public const int maskedWalletDetailsBackground = 2130772110;
			public const int maskedWalletDetailsButtonBackground = 2130772112;
			public const int maskedWalletDetailsButtonTextAppearance = 2130772111;
			public const int maskedWalletDetailsHeaderTextAppearance = 2130772109;
			public const int maskedWalletDetailsLogoImageType = 2130772114;
			public const int maskedWalletDetailsLogoTextColor = 2130772113;
			public const int maskedWalletDetailsTextAppearance = 2130772108;
			public const int mediaRouteButtonStyle = 2130771969;
			public const int mediaRouteConnectingDrawable = 2130771971;
			public const int mediaRouteOffDrawable = 2130771970;
			public const int mediaRouteOnDrawable = 2130771972;
			public const int navigationMode = 2130772012;
			public const int paddingEnd = 2130772030;
			public const int paddingStart = 2130772029;
			public const int panelMenuListTheme = 2130772048;
			public const int panelMenuListWidth = 2130772047;
			public const int popupMenuStyle = 2130772046;
			public const int popupPromptView = 2130772056;
			public const int progressBarPadding = 2130772027;
			public const int progressBarStyle = 2130772025;
			public const int prompt = 2130772054;
			public const int queryHint = 2130772064;
			public const int searchDropdownBackground = 2130772065;
			public const int searchResultListItemHeight = 2130772074;
			public const int searchViewAutoCompleteTextView = 2130772078;
			public const int searchViewCloseIcon = 2130772066;
			public const int searchViewEditQuery = 2130772070;
			public const int searchViewEditQueryBackground = 2130772071;
			public const int searchViewGoIcon = 2130772067;
			public const int searchViewSearchIcon = 2130772068;
			public const int searchViewTextField = 2130772072;
			public const int searchViewTextFieldRight = 2130772073;
			public const int searchViewVoiceIcon = 2130772069;
			public const int selectableItemBackground = 2130771998;
			public const int showAsAction = 2130772050;
			public const int showDividers = 2130772058;
			public const int spinnerDropDownItemStyle = 2130772061;
			public const int spinnerMode = 2130772055;
			public const int spinnerStyle = 2130772060;
			public const int subtitle = 2130772014;
			public const int subtitleTextStyle = 2130772016;
			public const int textAllCaps = 2130772082;
			public const int textAppearanceLargePopupMenu = 2130771993;
			public const int textAppearanceListItem = 2130772008;
			public const int textAppearanceListItemSmall = 2130772009;
			public const int textAppearanceSearchResultSubtitle = 2130772076;
			public const int textAppearanceSearchResultTitle = 2130772075;
			public const int textAppearanceSmallPopupMenu = 2130771994;
			public const int textColorSearchUrl = 2130772077;
			public const int theme = 2130772100;
			public const int title = 2130772010;
			public const int titleTextStyle = 2130772015;
			public const int uiCompass = 2130772092;
			public const int uiRotateGestures = 2130772093;
			public const int uiScrollGestures = 2130772094;
			public const int uiTiltGestures = 2130772095;
			public const int uiZoomControls = 2130772096;
			public const int uiZoomGestures = 2130772097;
			public const int useViewLifecycle = 2130772098;
			public const int windowActionBar = 2130771973;
			public const int windowActionBarOverlay = 2130771974;
			public const int windowSplitActionBar = 2130771975;
			public const int windowFixedHeightMajor = 2130771979;
			public const int windowFixedHeightMinor = 2130771977;
			public const int windowFixedWidthMajor = 2130771976;
			public const int windowFixedWidthMinor = 2130771978;
			public const int zOrderOnTop = 2130772099;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Boolean
		{
			public const int abc_action_bar_embed_tabs_pre_jb = 2131230720;
			public const int abc_action_bar_expanded_action_views_exclusive = 2131230721;
			public const int abc_config_actionMenuItemAllCaps = 2131230725;
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131230724;
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131230723;
			public const int abc_split_action_bar_is_narrow = 2131230722;
			
			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean()
			{
			}
		}
		
		public class Color
		{
			public const int abc_search_url_text_holo = 2131296290;
			public const int abc_search_url_text_normal = 2131296256;
			public const int abc_search_url_text_pressed = 2131296258;
			public const int abc_search_url_text_selected = 2131296257;
			public const int background_lowlight = 2131296289;
			public const int black_overlay = 2131296282;
			public const int common_action_bar_splitter = 2131296268;
			public const int common_signin_btn_dark_text_default = 2131296259;
			public const int common_signin_btn_dark_text_disabled = 2131296261;
			public const int common_signin_btn_dark_text_focused = 2131296262;
			public const int common_signin_btn_dark_text_pressed = 2131296260;
			public const int common_signin_btn_default_background = 2131296267;
			public const int common_signin_btn_light_text_default = 2131296263;
			public const int common_signin_btn_light_text_disabled = 2131296265;
			public const int common_signin_btn_light_text_focused = 2131296266;
			public const int common_signin_btn_light_text_pressed = 2131296264;
			public const int common_signin_btn_text_dark = 2131296291;
			public const int common_signin_btn_text_light = 2131296292;
			public const int link_text_color = 2131296288;
			public const int primary_foreground_dark = 2131296284;
			public const int primary_foreground_light = 2131296283;
			public const int secondary_foreground_dark = 2131296286;
			public const int secondary_foreground_light = 2131296285;
			public const int text_highlight_color = 2131296287;
			public const int wallet_bright_foreground_disabled_holo_light = 2131296274;
			public const int wallet_bright_foreground_holo_dark = 2131296269;
			public const int wallet_bright_foreground_holo_light = 2131296275;
			public const int wallet_dim_foreground_disabled_holo_dark = 2131296271;
			public const int wallet_dim_foreground_holo_dark = 2131296270;
			public const int wallet_dim_foreground_inverse_disabled_holo_dark = 2131296273;
			public const int wallet_dim_foreground_inverse_holo_dark = 2131296272;
			public const int wallet_highlighted_text_holo_dark = 2131296279;
			public const int wallet_highlighted_text_holo_light = 2131296278;
			public const int wallet_hint_foreground_holo_dark = 2131296277;
			public const int wallet_hint_foreground_holo_light = 2131296276;
			public const int wallet_holo_blue_light = 2131296280;
			public const int wallet_link_text_light = 2131296281;
			public const int wallet_primary_text_holo_light = 2131296293;
			public const int wallet_secondary_text_holo_dark = 2131296294;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Dimension
		{
			public const int abc_action_bar_default_height = 2131361794;
			public const int abc_action_bar_icon_vertical_padding = 2131361795;
			public const int abc_action_bar_progress_bar_size = 2131361802;
			public const int abc_action_bar_stacked_max_height = 2131361801;
			public const int abc_action_bar_stacked_tab_max_width = 2131361793;
			public const int abc_action_bar_subtitle_bottom_margin = 2131361799;
			public const int abc_action_bar_subtitle_text_size = 2131361797;
			public const int abc_action_bar_subtitle_top_margin = 2131361798;
			public const int abc_action_bar_title_text_size = 2131361796;
			public const int abc_action_button_min_width = 2131361800;
			public const int abc_config_prefDialogWidth = 2131361792;
			public const int abc_dropdownitem_icon_width = 2131361808;
			public const int abc_dropdownitem_text_padding_left = 2131361806;
			public const int abc_dropdownitem_text_padding_right = 2131361807;
			public const int abc_panel_menu_list_width = 2131361803;
			public const int abc_search_view_preferred_width = 2131361805;
			public const int abc_search_view_text_min_width = 2131361804;
			public const int dialog_fixed_height_major = 2131361811;
			public const int dialog_fixed_height_minor = 2131361812;
			public const int dialog_fixed_width_major = 2131361809;
			public const int dialog_fixed_width_minor = 2131361810;
			public const int large_text_size = 2131361814;
			public const int medium_text_size = 2131361815;
			public const int min_listview_item_height = 2131361813;
			public const int small_text_size = 2131361816;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public class Drawable
		{
			public const int abc_ab_bottom_solid_dark_holo = 2130837504;
			public const int abc_ab_bottom_solid_light_holo = 2130837505;
			public const int abc_ab_bottom_transparent_dark_holo = 2130837506;
			public const int abc_ab_bottom_transparent_light_holo = 2130837507;
			public const int abc_ab_share_pack_holo_dark = 2130837508;
			public const int abc_ab_share_pack_holo_light = 2130837509;
			public const int abc_ab_solid_dark_holo = 2130837510;
			public const int abc_ab_solid_light_holo = 2130837511;
			public const int abc_ab_stacked_solid_dark_holo = 2130837512;
			public const int abc_ab_stacked_solid_light_holo = 2130837513;
			public const int abc_ab_stacked_transparent_dark_holo = 2130837514;
			public const int abc_ab_stacked_transparent_light_holo = 2130837515;
			public const int abc_ab_transparent_dark_holo = 2130837516;
			public const int abc_ab_transparent_light_holo = 2130837517;
			public const int abc_cab_background_bottom_holo_dark = 2130837518;
			public const int abc_cab_background_bottom_holo_light = 2130837519;
			public const int abc_cab_background_top_holo_dark = 2130837520;
			public const int abc_cab_background_top_holo_light = 2130837521;
			public const int abc_ic_ab_back_holo_dark = 2130837522;
			public const int abc_ic_ab_back_holo_light = 2130837523;
			public const int abc_ic_cab_done_holo_dark = 2130837524;
			public const int abc_ic_cab_done_holo_light = 2130837525;
			public const int abc_ic_clear = 2130837526;
			public const int abc_ic_clear_disabled = 2130837527;
			public const int abc_ic_clear_holo_light = 2130837528;
			public const int abc_ic_clear_normal = 2130837529;
			public const int abc_ic_clear_search_api_disabled_holo_light = 2130837530;
			public const int abc_ic_clear_search_api_holo_light = 2130837531;
			public const int abc_ic_commit_search_api_holo_dark = 2130837532;
			public const int abc_ic_commit_search_api_holo_light = 2130837533;
			public const int abc_ic_go = 2130837534;
			public const int abc_ic_go_search_api_holo_light = 2130837535;
			public const int abc_ic_menu_moreoverflow_normal_holo_dark = 2130837536;
			public const int abc_ic_menu_moreoverflow_normal_holo_light = 2130837537;
			public const int abc_ic_menu_share_holo_dark = 2130837538;
			public const int abc_ic_menu_share_holo_light = 2130837539;
			public const int abc_ic_search = 2130837540;
			public const int abc_ic_search_api_holo_light = 2130837541;
			public const int abc_ic_voice_search = 2130837542;
			public const int abc_ic_voice_search_api_holo_light = 2130837543;
			public const int abc_item_background_holo_dark = 2130837544;
			public const int abc_item_background_holo_light = 2130837545;
			public const int abc_list_divider_holo_dark = 2130837546;
			public const int abc_list_divider_holo_light = 2130837547;
			public const int abc_list_focused_holo = 2130837548;
			public const int abc_list_longpressed_holo = 2130837549;
			public const int abc_list_pressed_holo_dark = 2130837550;
			public const int abc_list_pressed_holo_light = 2130837551;
			public const int abc_list_selector_background_transition_holo_dark = 2130837552;
			public const int abc_list_selector_background_transition_holo_light = 2130837553;
			public const int abc_list_selector_disabled_holo_dark = 2130837554;
			public const int abc_list_selector_disabled_holo_light = 2130837555;
			public const int abc_list_selector_holo_dark = 2130837556;
			public const int abc_list_selector_holo_light = 2130837557;
			public const int abc_menu_dropdown_panel_holo_dark = 2130837558;
			public const int abc_menu_dropdown_panel_holo_light = 2130837559;
			public const int abc_menu_hardkey_panel_holo_dark = 2130837560;
			public const int abc_menu_hardkey_panel_holo_light = 2130837561;
			public const int abc_search_dropdown_dark = 2130837562;
			public const int abc_search_dropdown_light = 2130837563;
			public const int abc_spinner_ab_default_holo_dark = 2130837564;
			public const int abc_spinner_ab_default_holo_light = 2130837565;
			public const int abc_spinner_ab_disabled_holo_dark = 2130837566;
			public const int abc_spinner_ab_disabled_holo_light = 2130837567;
			public const int abc_spinner_ab_focused_holo_dark = 2130837568;
			public const int abc_spinner_ab_focused_holo_light = 2130837569;
			public const int abc_spinner_ab_holo_dark = 2130837570;
			public const int abc_spinner_ab_holo_light = 2130837571;
			public const int abc_spinner_ab_pressed_holo_dark = 2130837572;
			public const int abc_spinner_ab_pressed_holo_light = 2130837573;
			public const int abc_tab_indicator_ab_holo = 2130837574;
			public const int abc_tab_selected_focused_holo = 2130837575;
			public const int abc_tab_selected_holo = 2130837576;
			public const int abc_tab_selected_pressed_holo = 2130837577;
			public const int abc_tab_unselected_pressed_holo = 2130837578;
			public const int abc_textfield_search_default_holo_dark = 2130837579;
			public const int abc_textfield_search_default_holo_light = 2130837580;
			public const int abc_textfield_search_right_default_holo_dark = 2130837581;
			public const int abc_textfield_search_right_default_holo_light = 2130837582;
			public const int abc_textfield_search_right_selected_holo_dark = 2130837583;
			public const int abc_textfield_search_right_selected_holo_light = 2130837584;
			public const int abc_textfield_search_selected_holo_dark = 2130837585;
			public const int abc_textfield_search_selected_holo_light = 2130837586;
			public const int abc_textfield_searchview_holo_dark = 2130837587;
			public const int abc_textfield_searchview_holo_light = 2130837588;
			public const int abc_textfield_searchview_right_holo_dark = 2130837589;
			public const int abc_textfield_searchview_right_holo_light = 2130837590;
			public const int about_computer_screens = 2130837591;
			public const int about_digital_photo_frames = 2130837592;
			public const int about_roku_tv_screens = 2130837593;
			public const int common_signin_btn_icon_dark = 2130837594;
			public const int common_signin_btn_icon_disabled_dark = 2130837595;
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837596;
			public const int common_signin_btn_icon_disabled_focus_light = 2130837597;
			public const int common_signin_btn_icon_disabled_light = 2130837598;
			public const int common_signin_btn_icon_focus_dark = 2130837599;
			public const int common_signin_btn_icon_focus_light = 2130837600;
			public const int common_signin_btn_icon_light = 2130837601;
			public const int common_signin_btn_icon_normal_dark = 2130837602;
			public const int common_signin_btn_icon_normal_light = 2130837603;
			public const int common_signin_btn_icon_pressed_dark = 2130837604;
			public const int common_signin_btn_icon_pressed_light = 2130837605;
			public const int common_signin_btn_text_dark = 2130837606;
			public const int common_signin_btn_text_disabled_dark = 2130837607;
			public const int common_signin_btn_text_disabled_focus_dark = 2130837608;
			public const int common_signin_btn_text_disabled_focus_light = 2130837609;
			public const int common_signin_btn_text_disabled_light = 2130837610;
			public const int common_signin_btn_text_focus_dark = 2130837611;
			public const int common_signin_btn_text_focus_light = 2130837612;
			public const int common_signin_btn_text_light = 2130837613;
			public const int common_signin_btn_text_normal_dark = 2130837614;
			public const int common_signin_btn_text_normal_light = 2130837615;
			public const int common_signin_btn_text_pressed_dark = 2130837616;
			public const int common_signin_btn_text_pressed_light = 2130837617;
			public const int error_screen = 2130837618;
			public const int header_background_dark = 2130837619;
			public const int header_background_light = 2130837620;
			public const int ic_action_pause = 2130837621;
			public const int ic_action_play = 2130837622;
			public const int ic_action_set_wallpaper = 2130837623;
			public const int ic_action_view_wallpapers = 2130837624;
			public const int ic_action_volume_muted = 2130837625;
			public const int ic_action_volume_on = 2130837626;
			public const int ic_action_wallpaper_sizes = 2130837627;
			public const int ic_plusone_medium_off_client = 2130837628;
			public const int ic_plusone_small_off_client = 2130837629;
			public const int ic_plusone_standard_off_client = 2130837630;
			public const int ic_plusone_tall_off_client = 2130837631;
			public const int icon = 2130837632;
			public const int list_selector_background_activated = 2130837633;
			public const int list_selector_background_activated_lowlight = 2130837634;
			public const int list_selector_background_focus = 2130837635;
			public const int list_selector_background_focus_lowlight = 2130837636;
			public const int list_selector_background_pressed = 2130837637;
			public const int list_selector_background_pressed_lowlight = 2130837638;
			public const int list_selector_background_selector = 2130837639;
			public const int list_selector_background_selector_lowlight = 2130837640;
			public const int mr_ic_audio_vol = 2130837641;
			public const int mr_ic_media_route_connecting_holo_dark = 2130837642;
			public const int mr_ic_media_route_connecting_holo_light = 2130837643;
			public const int mr_ic_media_route_disabled_holo_dark = 2130837644;
			public const int mr_ic_media_route_disabled_holo_light = 2130837645;
			public const int mr_ic_media_route_holo_dark = 2130837646;
			public const int mr_ic_media_route_holo_light = 2130837647;
			public const int mr_ic_media_route_off_holo_dark = 2130837648;
			public const int mr_ic_media_route_off_holo_light = 2130837649;
			public const int mr_ic_media_route_on_0_holo_dark = 2130837650;
			public const int mr_ic_media_route_on_0_holo_light = 2130837651;
			public const int mr_ic_media_route_on_1_holo_dark = 2130837652;
			public const int mr_ic_media_route_on_1_holo_light = 2130837653;
			public const int mr_ic_media_route_on_2_holo_dark = 2130837654;
			public const int mr_ic_media_route_on_2_holo_light = 2130837655;
			public const int mr_ic_media_route_on_holo_dark = 2130837656;
			public const int mr_ic_media_route_on_holo_light = 2130837657;
			public const int powered_by_google_dark = 2130837658;
			public const int powered_by_google_light = 2130837659;
			public const int splash = 2130837660;
			public const int themecolors_btn_radio_holo_light = 2130837661;
			public const int themecolors_btn_radio_off_disabled_focused_holo_light = 2130837662;
			public const int themecolors_btn_radio_off_disabled_holo_light = 2130837663;
			public const int themecolors_btn_radio_off_focused_holo_light = 2130837664;
			public const int themecolors_btn_radio_off_holo_light = 2130837665;
			public const int themecolors_btn_radio_off_pressed_holo_light = 2130837666;
			public const int themecolors_btn_radio_on_disabled_focused_holo_light = 2130837667;
			public const int themecolors_btn_radio_on_disabled_holo_light = 2130837668;
			public const int themecolors_btn_radio_on_focused_holo_light = 2130837669;
			public const int themecolors_btn_radio_on_holo_light = 2130837670;
			public const int themecolors_btn_radio_on_pressed_holo_light = 2130837671;
			public const int themecolors_progress_bg_holo_light = 2130837672;
			public const int themecolors_progress_horizontal_holo_light = 2130837673;
			public const int themecolors_progress_primary_holo_light = 2130837674;
			public const int themecolors_progress_secondary_holo_light = 2130837675;
			public const int wallpaper_placeholder = 2130837676;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			public const int MvxBindingTagUnique = 2131492870;
			public const int action_about = 2131492976;
			public const int action_all_verses = 2131492981;
			public const int action_bar = 2131492911;
			public const int action_bar_activity_content = 2131492865;
			public const int action_bar_container = 2131492910;
			public const int action_bar_overlay_layout = 2131492914;
			public const int action_bar_root = 2131492909;
			public const int action_bar_subtitle = 2131492918;
			public const int action_bar_title = 2131492917;
			public const int action_context_bar = 2131492912;
			public const int action_group_wallpapers = 2131492979;
			public const int action_menu_divider = 2131492866;
			public const int action_menu_presenter = 2131492867;
			public const int action_mode_close_button = 2131492919;
			public const int action_only_verses_with_wallpaper = 2131492980;
			public const int action_set_wallpaper = 2131492977;
			public const int action_share = 2131492974;
			public const int action_wallpaper_sizes = 2131492978;
			public const int action_wallpapers = 2131492975;
			public const int activity_chooser_view_content = 2131492920;
			public const int always = 2131492880;
			public const int beginning = 2131492887;
			public const int book_now = 2131492903;
			public const int bottom_controls = 2131492960;
			public const int buyButton = 2131492899;
			public const int buy_now = 2131492904;
			public const int buy_with_google = 2131492905;
			public const int checkbox = 2131492928;
			public const int classic = 2131492906;
			public const int collapseActionView = 2131492881;
			public const int computer_screens_description = 2131492943;
			public const int daydream_content = 2131492955;
			public const int daydream_error = 2131492957;
			public const int daydream_splash_screen = 2131492956;
			public const int default_activity_button = 2131492923;
			public const int dialog = 2131492885;
			public const int digital_photo_frames_description = 2131492946;
			public const int disableHome = 2131492874;
			public const int download_progress = 2131492965;
			public const int dropdown = 2131492886;
			public const int edit_query = 2131492931;
			public const int email_button = 2131492949;
			public const int email_field = 2131492967;
			public const int email_progress = 2131492966;
			public const int end = 2131492888;
			public const int expand_activities_button = 2131492921;
			public const int expanded_menu = 2131492927;
			public const int facebook_button = 2131492952;
			public const int grayscale = 2131492907;
			public const int holo_dark = 2131492894;
			public const int holo_light = 2131492895;
			public const int home = 2131492864;
			public const int homeAsUp = 2131492875;
			public const int hybrid = 2131492891;
			public const int icon = 2131492925;
			public const int ifRoom = 2131492882;
			public const int image = 2131492922;
			public const int learn_more_computer_screens = 2131492944;
			public const int learn_more_digital_photo_frames = 2131492947;
			public const int learn_more_roku_tv_screens = 2131492945;
			public const int listMode = 2131492871;
			public const int list_item = 2131492924;
			public const int match_parent = 2131492901;
			public const int media_route_control_frame = 2131492971;
			public const int media_route_disconnect_button = 2131492972;
			public const int media_route_list = 2131492968;
			public const int media_route_volume_layout = 2131492969;
			public const int media_route_volume_slider = 2131492970;
			public const int middle = 2131492889;
			public const int monochrome = 2131492908;
			public const int mute_button = 2131492962;
			public const int never = 2131492883;
			public const int none = 2131492890;
			public const int normal = 2131492872;
			public const int play_pause_button = 2131492961;
			public const int production = 2131492896;
			public const int progress_bar = 2131492959;
			public const int progress_circular = 2131492868;
			public const int progress_horizontal = 2131492869;
			public const int radio = 2131492930;
			public const int rate_us_button = 2131492950;
			public const int sandbox = 2131492897;
			public const int satellite = 2131492892;
			public const int scrollView1 = 2131492948;
			public const int search_badge = 2131492933;
			public const int search_bar = 2131492932;
			public const int search_button = 2131492934;
			public const int search_close_btn = 2131492939;
			public const int search_edit_frame = 2131492935;
			public const int search_go_btn = 2131492941;
			public const int search_mag_icon = 2131492936;
			public const int search_plate = 2131492937;
			public const int search_src_text = 2131492938;
			public const int search_voice_btn = 2131492942;
			public const int selectionDetails = 2131492900;
			public const int shortcut = 2131492929;
			public const int showCustom = 2131492876;
			public const int showHome = 2131492877;
			public const int showTitle = 2131492878;
			public const int splash_screen = 2131492973;
			public const int split_action_bar = 2131492913;
			public const int strict_sandbox = 2131492898;
			public const int submit_area = 2131492940;
			public const int surface_view = 2131492958;
			public const int tabMode = 2131492873;
			public const int terms_button = 2131492954;
			public const int terrain = 2131492893;
			public const int title = 2131492926;
			public const int top_action_bar = 2131492915;
			public const int twitter_button = 2131492951;
			public const int up = 2131492916;
			public const int useLogo = 2131492879;
			public const int version = 2131492953;
			public const int wallpaper_image = 2131492964;
			public const int wallpapers_grid = 2131492963;
			public const int withText = 2131492884;
			public const int wrap_content = 2131492902;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			public const int abc_max_action_buttons = 2131427328;
			public const int google_play_services_version = 2131427329;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout
		{
			public const int abc_action_bar_decor = 2130903040;
			public const int abc_action_bar_decor_include = 2130903041;
			public const int abc_action_bar_decor_overlay = 2130903042;
			public const int abc_action_bar_home = 2130903043;
			public const int abc_action_bar_tab = 2130903044;
			public const int abc_action_bar_tabbar = 2130903045;
			public const int abc_action_bar_title_item = 2130903046;
			public const int abc_action_bar_view_list_nav_layout = 2130903047;
			public const int abc_action_menu_item_layout = 2130903048;
			public const int abc_action_menu_layout = 2130903049;
			public const int abc_action_mode_bar = 2130903050;
			public const int abc_action_mode_close_item = 2130903051;
			public const int abc_activity_chooser_view = 2130903052;
			public const int abc_activity_chooser_view_include = 2130903053;
			public const int abc_activity_chooser_view_list_item = 2130903054;
			public const int abc_expanded_menu_layout = 2130903055;
			public const int abc_list_menu_item_checkbox = 2130903056;
			public const int abc_list_menu_item_icon = 2130903057;
			public const int abc_list_menu_item_layout = 2130903058;
			public const int abc_list_menu_item_radio = 2130903059;
			public const int abc_popup_menu_item_layout = 2130903060;
			public const int abc_search_dropdown_item_icons_2line = 2130903061;
			public const int abc_search_view = 2130903062;
			public const int abc_simple_decor = 2130903063;
			public const int about_learn_more = 2130903064;
			public const int activity_about = 2130903065;
			public const int activity_bible_screen_daydream = 2130903066;
			public const int activity_bible_screen_daydream_settings = 2130903067;
			public const int activity_bible_screen_video_feed = 2130903068;
			public const int activity_wallpaper = 2130903069;
			public const int activity_wallpapers = 2130903070;
			public const int email_dialog = 2130903071;
			public const int mr_media_route_chooser_dialog = 2130903072;
			public const int mr_media_route_controller_dialog = 2130903073;
			public const int mr_media_route_list_item = 2130903074;
			public const int splash_screen = 2130903075;
			public const int support_simple_spinner_dropdown_item = 2130903076;
			public const int wallpaper_cell_image = 2130903077;
			public const int wallpaper_cell_loading = 2130903078;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu
		{
			public const int video_feed_menu = 2131558400;
			public const int wallpaper_menu = 2131558401;
			public const int wallpapers_menu = 2131558402;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class String
		{
			public const int ApplicationName = 2131099695;
			public const int Hello = 2131099694;
			public const int abc_action_bar_home_description = 2131099655;
			public const int abc_action_bar_up_description = 2131099656;
			public const int abc_action_menu_overflow_description = 2131099657;
			public const int abc_action_mode_done = 2131099654;
			public const int abc_activity_chooser_view_see_all = 2131099664;
			public const int abc_activitychooserview_choose_application = 2131099663;
			public const int abc_searchview_description_clear = 2131099660;
			public const int abc_searchview_description_query = 2131099659;
			public const int abc_searchview_description_search = 2131099658;
			public const int abc_searchview_description_submit = 2131099661;
			public const int abc_searchview_description_voice = 2131099662;
			public const int abc_shareactionprovider_share_with = 2131099666;
			public const int abc_shareactionprovider_share_with_application = 2131099665;
			public const int app_name = 2131099696;
			public const int common_google_play_services_enable_button = 2131099678;
			public const int common_google_play_services_enable_text = 2131099677;
			public const int common_google_play_services_enable_title = 2131099676;
			public const int common_google_play_services_error_notification_requested_by_msg = 2131099671;
			public const int common_google_play_services_install_button = 2131099675;
			public const int common_google_play_services_install_text_phone = 2131099673;
			public const int common_google_play_services_install_text_tablet = 2131099674;
			public const int common_google_play_services_install_title = 2131099672;
			public const int common_google_play_services_invalid_account_text = 2131099684;
			public const int common_google_play_services_invalid_account_title = 2131099683;
			public const int common_google_play_services_needs_enabling_title = 2131099670;
			public const int common_google_play_services_network_error_text = 2131099682;
			public const int common_google_play_services_network_error_title = 2131099681;
			public const int common_google_play_services_notification_needs_installation_title = 2131099668;
			public const int common_google_play_services_notification_needs_update_title = 2131099669;
			public const int common_google_play_services_notification_ticker = 2131099667;
			public const int common_google_play_services_unknown_issue = 2131099685;
			public const int common_google_play_services_unsupported_date_text = 2131099688;
			public const int common_google_play_services_unsupported_text = 2131099687;
			public const int common_google_play_services_unsupported_title = 2131099686;
			public const int common_google_play_services_update_button = 2131099689;
			public const int common_google_play_services_update_text = 2131099680;
			public const int common_google_play_services_update_title = 2131099679;
			public const int common_signin_button_text = 2131099690;
			public const int common_signin_button_text_long = 2131099691;
			public const int library_name = 2131099693;
			public const int mr_media_route_button_content_description = 2131099650;
			public const int mr_media_route_chooser_searching = 2131099652;
			public const int mr_media_route_chooser_title = 2131099651;
			public const int mr_media_route_controller_disconnect = 2131099653;
			public const int mr_system_route_name = 2131099648;
			public const int mr_user_route_category_name = 2131099649;
			public const int wallet_buy_button_place_holder = 2131099692;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			public const int AlertDialogTheme = 2131165347;
			public const int AppBaseTheme = 2131165333;
			public const int AppTheme = 2131165334;
			public const int ButtonBar = 2131165336;
			public const int ButtonBarButton = 2131165337;
			public const int FullscreenActionBarStyle = 2131165345;
			public const int FullscreenTheme = 2131165335;
			public const int LinkTextView = 2131165344;
			public const int ListViewItemButton = 2131165342;
			public const int ListViewItemButtonLowLight = 2131165343;
			public const int PrimaryListTextStyleDark = 2131165339;
			public const int PrimaryListTextStyleLight = 2131165338;
			public const int ProgressBar_Horizontal = 2131165346;
			public const int TextAppearance_AppCompat_Base_CompactMenu_Dialog = 2131165287;
			public const int TextAppearance_AppCompat_Base_SearchResult = 2131165297;
			public const int TextAppearance_AppCompat_Base_SearchResult_Subtitle = 2131165299;
			public const int TextAppearance_AppCompat_Base_SearchResult_Title = 2131165298;
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Large = 2131165293;
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Small = 2131165294;
			public const int TextAppearance_AppCompat_Light_Base_SearchResult = 2131165300;
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Subtitle = 2131165302;
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Title = 2131165301;
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Large = 2131165295;
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Small = 2131165296;
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131165241;
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131165240;
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131165236;
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131165237;
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131165239;
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131165238;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131165214;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131165194;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131165196;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131165193;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131165195;
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131165218;
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131165220;
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131165217;
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131165219;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Menu = 2131165272;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle = 2131165274;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle_Inverse = 2131165276;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title = 2131165273;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title_Inverse = 2131165275;
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle = 2131165269;
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle_Inverse = 2131165271;
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title = 2131165268;
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title_Inverse = 2131165270;
			public const int TextAppearance_AppCompat_Widget_Base_DropDownItem = 2131165285;
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131165221;
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131165234;
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131165235;
			public const int TextAppearance_Widget_AppCompat_Base_ExpandedMenu_Item = 2131165286;
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131165228;
			public const int Theme_AppCompat = 2131165307;
			public const int Theme_AppCompat_Base_CompactMenu = 2131165319;
			public const int Theme_AppCompat_Base_CompactMenu_Dialog = 2131165320;
			public const int Theme_AppCompat_CompactMenu = 2131165312;
			public const int Theme_AppCompat_CompactMenu_Dialog = 2131165313;
			public const int Theme_AppCompat_DialogWhenLarge = 2131165310;
			public const int Theme_AppCompat_Light = 2131165308;
			public const int Theme_AppCompat_Light_DarkActionBar = 2131165309;
			public const int Theme_AppCompat_Light_DialogWhenLarge = 2131165311;
			public const int Theme_Base = 2131165314;
			public const int Theme_Base_AppCompat = 2131165316;
			public const int Theme_Base_AppCompat_Dialog_FixedSize = 2131165323;
			public const int Theme_Base_AppCompat_Dialog_Light_FixedSize = 2131165324;
			public const int Theme_Base_AppCompat_DialogWhenLarge = 2131165321;
			public const int Theme_Base_AppCompat_DialogWhenLarge_Base = 2131165325;
			public const int Theme_Base_AppCompat_Light = 2131165317;
			public const int Theme_Base_AppCompat_Light_DarkActionBar = 2131165318;
			public const int Theme_Base_AppCompat_Light_DialogWhenLarge = 2131165322;
			public const int Theme_Base_AppCompat_Light_DialogWhenLarge_Base = 2131165326;
			public const int Theme_Base_Light = 2131165315;
			public const int Theme_IAPTheme = 2131165327;
			public const int Theme_MediaRouter = 2131165186;
			public const int Theme_MediaRouter_Light = 2131165187;
			public const int Theme_Splash = 2131165332;
			public const int WalletFragmentDefaultButtonTextAppearance = 2131165330;
			public const int WalletFragmentDefaultDetailsHeaderTextAppearance = 2131165329;
			public const int WalletFragmentDefaultDetailsTextAppearance = 2131165328;
			public const int WalletFragmentDefaultStyle = 2131165331;
			public const int Widget_AppCompat_ActionBar = 2131165188;
			public const int Widget_AppCompat_ActionBar_Solid = 2131165190;
			public const int Widget_AppCompat_ActionBar_TabBar = 2131165205;
			public const int Widget_AppCompat_ActionBar_TabText = 2131165211;
			public const int Widget_AppCompat_ActionBar_TabView = 2131165208;
			public const int Widget_AppCompat_ActionButton = 2131165199;
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131165201;
			public const int Widget_AppCompat_ActionButton_Overflow = 2131165203;
			public const int Widget_AppCompat_ActionMode = 2131165215;
			public const int Widget_AppCompat_ActivityChooserView = 2131165244;
			public const int Widget_AppCompat_AutoCompleteTextView = 2131165242;
			public const int Widget_AppCompat_Base_ActionBar = 2131165246;
			public const int Widget_AppCompat_Base_ActionBar_Solid = 2131165248;
			public const int Widget_AppCompat_Base_ActionBar_TabBar = 2131165257;
			public const int Widget_AppCompat_Base_ActionBar_TabText = 2131165263;
			public const int Widget_AppCompat_Base_ActionBar_TabView = 2131165260;
			public const int Widget_AppCompat_Base_ActionButton = 2131165251;
			public const int Widget_AppCompat_Base_ActionButton_CloseMode = 2131165253;
			public const int Widget_AppCompat_Base_ActionButton_Overflow = 2131165255;
			public const int Widget_AppCompat_Base_ActionMode = 2131165266;
			public const int Widget_AppCompat_Base_ActivityChooserView = 2131165305;
			public const int Widget_AppCompat_Base_AutoCompleteTextView = 2131165303;
			public const int Widget_AppCompat_Base_DropDownItem_Spinner = 2131165281;
			public const int Widget_AppCompat_Base_ListPopupWindow = 2131165289;
			public const int Widget_AppCompat_Base_ListView_DropDown = 2131165283;
			public const int Widget_AppCompat_Base_ListView_Menu = 2131165288;
			public const int Widget_AppCompat_Base_PopupMenu = 2131165291;
			public const int Widget_AppCompat_Base_ProgressBar = 2131165278;
			public const int Widget_AppCompat_Base_ProgressBar_Horizontal = 2131165277;
			public const int Widget_AppCompat_Base_Spinner = 2131165279;
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131165224;
			public const int Widget_AppCompat_Light_ActionBar = 2131165189;
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131165191;
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131165192;
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131165206;
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131165207;
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131165212;
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131165213;
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131165209;
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131165210;
			public const int Widget_AppCompat_Light_ActionButton = 2131165200;
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131165202;
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131165204;
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131165216;
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131165245;
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131165243;
			public const int Widget_AppCompat_Light_Base_ActionBar = 2131165247;
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid = 2131165249;
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid_Inverse = 2131165250;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar = 2131165258;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar_Inverse = 2131165259;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText = 2131165264;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText_Inverse = 2131165265;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView = 2131165261;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView_Inverse = 2131165262;
			public const int Widget_AppCompat_Light_Base_ActionButton = 2131165252;
			public const int Widget_AppCompat_Light_Base_ActionButton_CloseMode = 2131165254;
			public const int Widget_AppCompat_Light_Base_ActionButton_Overflow = 2131165256;
			public const int Widget_AppCompat_Light_Base_ActionMode_Inverse = 2131165267;
			public const int Widget_AppCompat_Light_Base_ActivityChooserView = 2131165306;
			public const int Widget_AppCompat_Light_Base_AutoCompleteTextView = 2131165304;
			public const int Widget_AppCompat_Light_Base_DropDownItem_Spinner = 2131165282;
			public const int Widget_AppCompat_Light_Base_ListPopupWindow = 2131165290;
			public const int Widget_AppCompat_Light_Base_ListView_DropDown = 2131165284;
			public const int Widget_AppCompat_Light_Base_PopupMenu = 2131165292;
			public const int Widget_AppCompat_Light_Base_Spinner = 2131165280;
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131165225;
			public const int Widget_AppCompat_Light_ListPopupWindow = 2131165230;
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131165227;
			public const int Widget_AppCompat_Light_PopupMenu = 2131165232;
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131165223;
			public const int Widget_AppCompat_ListPopupWindow = 2131165229;
			public const int Widget_AppCompat_ListView_DropDown = 2131165226;
			public const int Widget_AppCompat_ListView_Menu = 2131165233;
			public const int Widget_AppCompat_PopupMenu = 2131165231;
			public const int Widget_AppCompat_ProgressBar = 2131165198;
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131165197;
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131165222;
			public const int Widget_MediaRouter_Light_MediaRouteButton = 2131165185;
			public const int Widget_MediaRouter_MediaRouteButton = 2131165184;
			public const int headerStyleDark = 2131165341;
			public const int headerStyleLight = 2131165340;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Xml
		{
			public const int bible_screen_daydream = 2131034112;
			public const int file_provider_paths = 2131034113;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
		
		public class Styleable
		{
			
			public static int[] ActionBar = new int[] {
					2130772010,
					2130772011,
					2130772012,
					2130772013,
					2130772014,
					2130772015,
					2130772016,
					2130772017,
					2130772018,
					2130772019,
					2130772020,
					2130772021,
					2130772022,
					2130772023,
					2130772024,
					2130772025,
					2130772026,
					2130772027,
					2130772028};
			
			// aapt resource value: 10
			public const int ActionBar_background = 10;
			
			// aapt resource value: 12
			public const int ActionBar_backgroundSplit = 12;
			
			// aapt resource value: 11
			public const int ActionBar_backgroundStacked = 11;
			
			// aapt resource value: 13
			public const int ActionBar_customNavigationLayout = 13;
			
			// aapt resource value: 3
			public const int ActionBar_displayOptions = 3;
			
			// aapt resource value: 9
			public const int ActionBar_divider = 9;
			
			// aapt resource value: 1
			public const int ActionBar_height = 1;
			
			// aapt resource value: 14
			public const int ActionBar_homeLayout = 14;
			
			// aapt resource value: 7
			public const int ActionBar_icon = 7;
			
			// aapt resource value: 16
			public const int ActionBar_indeterminateProgressStyle = 16;
			
			// aapt resource value: 18
			public const int ActionBar_itemPadding = 18;
			
			// aapt resource value: 8
			public const int ActionBar_logo = 8;
			
			// aapt resource value: 2
			public const int ActionBar_navigationMode = 2;
			
			// aapt resource value: 17
			public const int ActionBar_progressBarPadding = 17;
			
			// aapt resource value: 15
			public const int ActionBar_progressBarStyle = 15;
			
			// aapt resource value: 4
			public const int ActionBar_subtitle = 4;
			
			// aapt resource value: 6
			public const int ActionBar_subtitleTextStyle = 6;
			
			// aapt resource value: 0
			public const int ActionBar_title = 0;
			
			// aapt resource value: 5
			public const int ActionBar_titleTextStyle = 5;
			
			public static int[] ActionBarLayout = new int[] {
					16842931};
			
			// aapt resource value: 0
			public const int ActionBarLayout_android_layout_gravity = 0;
			
			public static int[] ActionBarWindow = new int[] {
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979};
			
			// aapt resource value: 0
			public const int ActionBarWindow_windowActionBar = 0;
			
			// aapt resource value: 1
			public const int ActionBarWindow_windowActionBarOverlay = 1;
			
			// aapt resource value: 6
			public const int ActionBarWindow_windowFixedHeightMajor = 6;
			
			// aapt resource value: 4
			public const int ActionBarWindow_windowFixedHeightMinor = 4;
			
			// aapt resource value: 3
			public const int ActionBarWindow_windowFixedWidthMajor = 3;
			
			// aapt resource value: 5
			public const int ActionBarWindow_windowFixedWidthMinor = 5;
			
			// aapt resource value: 2
			public const int ActionBarWindow_windowSplitActionBar = 2;
			
			public static int[] ActionMenuItemView = new int[] {
					16843071};
			
			// aapt resource value: 0
			public const int ActionMenuItemView_android_minWidth = 0;
			
			public static int[] ActionMenuView;
			
			public static int[] ActionMode = new int[] {
					2130772011,
					2130772015,
					2130772016,
					2130772020,
					2130772022};
			
			// aapt resource value: 3
			public const int ActionMode_background = 3;
			
			// aapt resource value: 4
			public const int ActionMode_backgroundSplit = 4;
			
			// aapt resource value: 0
			public const int ActionMode_height = 0;
			
			// aapt resource value: 2
			public const int ActionMode_subtitleTextStyle = 2;
			
			// aapt resource value: 1
			public const int ActionMode_titleTextStyle = 1;
			
			public static int[] ActivityChooserView = new int[] {
					2130772079,
					2130772080};
			
			// aapt resource value: 1
			public const int ActivityChooserView_expandActivityOverflowButtonDrawable = 1;
			
			// aapt resource value: 0
			public const int ActivityChooserView_initialActivityCount = 0;
			
			public static int[] AdsAttrs = new int[] {
					2130772083,
					2130772084,
					2130772085};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			public static int[] CompatTextView = new int[] {
					2130772082};
			
			// aapt resource value: 0
			public const int CompatTextView_textAllCaps = 0;
			
			public static int[] LinearLayoutICS = new int[] {
					2130772019,
					2130772058,
					2130772059};
			
			// aapt resource value: 0
			public const int LinearLayoutICS_divider = 0;
			
			// aapt resource value: 2
			public const int LinearLayoutICS_dividerPadding = 2;
			
			// aapt resource value: 1
			public const int LinearLayoutICS_showDividers = 1;
			
			public static int[] MapAttrs = new int[] {
					2130772086,
					2130772087,
					2130772088,
					2130772089,
					2130772090,
					2130772091,
					2130772092,
					2130772093,
					2130772094,
					2130772095,
					2130772096,
					2130772097,
					2130772098,
					2130772099};
			
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 6
			public const int MapAttrs_uiCompass = 6;
			
			// aapt resource value: 7
			public const int MapAttrs_uiRotateGestures = 7;
			
			// aapt resource value: 8
			public const int MapAttrs_uiScrollGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiTiltGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiZoomControls = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomGestures = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_useViewLifecycle = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_zOrderOnTop = 13;
			
			public static int[] MediaRouteButton = new int[] {
					16843071,
					16843072,
					2130771968};
			
			// aapt resource value: 0
			public const int MediaRouteButton_android_minWidth = 0;
			
			// aapt resource value: 1
			public const int MediaRouteButton_android_minHeight = 1;
			
			// aapt resource value: 2
			public const int MediaRouteButton_externalRouteEnabledDrawable = 2;
			
			public static int[] MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};
			
			// aapt resource value: 5
			public const int MenuGroup_android_checkableBehavior = 5;
			
			// aapt resource value: 0
			public const int MenuGroup_android_enabled = 0;
			
			// aapt resource value: 1
			public const int MenuGroup_android_id = 1;
			
			// aapt resource value: 3
			public const int MenuGroup_android_menuCategory = 3;
			
			// aapt resource value: 4
			public const int MenuGroup_android_orderInCategory = 4;
			
			// aapt resource value: 2
			public const int MenuGroup_android_visible = 2;
			
			public static int[] MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130772050,
					2130772051,
					2130772052,
					2130772053};
			
			// aapt resource value: 14
			public const int MenuItem_actionLayout = 14;
			
			// aapt resource value: 16
			public const int MenuItem_actionProviderClass = 16;
			
			// aapt resource value: 15
			public const int MenuItem_actionViewClass = 15;
			
			// aapt resource value: 9
			public const int MenuItem_android_alphabeticShortcut = 9;
			
			// aapt resource value: 11
			public const int MenuItem_android_checkable = 11;
			
			// aapt resource value: 3
			public const int MenuItem_android_checked = 3;
			
			// aapt resource value: 1
			public const int MenuItem_android_enabled = 1;
			
			// aapt resource value: 0
			public const int MenuItem_android_icon = 0;
			
			// aapt resource value: 2
			public const int MenuItem_android_id = 2;
			
			// aapt resource value: 5
			public const int MenuItem_android_menuCategory = 5;
			
			// aapt resource value: 10
			public const int MenuItem_android_numericShortcut = 10;
			
			// aapt resource value: 12
			public const int MenuItem_android_onClick = 12;
			
			// aapt resource value: 6
			public const int MenuItem_android_orderInCategory = 6;
			
			// aapt resource value: 7
			public const int MenuItem_android_title = 7;
			
			// aapt resource value: 8
			public const int MenuItem_android_titleCondensed = 8;
			
			// aapt resource value: 4
			public const int MenuItem_android_visible = 4;
			
			// aapt resource value: 13
			public const int MenuItem_showAsAction = 13;
			
			public static int[] MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					17891487};
			
			// aapt resource value: 4
			public const int MenuView_android_headerBackground = 4;
			
			// aapt resource value: 2
			public const int MenuView_android_horizontalDivider = 2;
			
			// aapt resource value: 5
			public const int MenuView_android_itemBackground = 5;
			
			// aapt resource value: 6
			public const int MenuView_android_itemIconDisabledAlpha = 6;
			
			// aapt resource value: 1
			public const int MenuView_android_itemTextAppearance = 1;
			
			// aapt resource value: 7
			public const int MenuView_android_preserveIconSpacing = 7;
			
			// aapt resource value: 3
			public const int MenuView_android_verticalDivider = 3;
			
			// aapt resource value: 0
			public const int MenuView_android_windowAnimationStyle = 0;
			
			public static int[] MvxBinding = new int[] {
					2130772115,
					2130772116};
			
			// aapt resource value: 0
			public const int MvxBinding_MvxBind = 0;
			
			// aapt resource value: 1
			public const int MvxBinding_MvxLang = 1;
			
			public static int[] MvxControl = new int[] {
					2130772117};
			
			// aapt resource value: 0
			public const int MvxControl_MvxTemplate = 0;
			
			public static int[] MvxExpandableListView = new int[] {
					2130772120};
			
			// aapt resource value: 0
			public const int MvxExpandableListView_GroupItemTemplate = 0;
			
			public static int[] MvxImageView = new int[] {
					2130772121};
			
			// aapt resource value: 0
			public const int MvxImageView_MvxSource = 0;
			
			public static int[] MvxListView = new int[] {
					2130772118,
					2130772119};
			
			// aapt resource value: 1
			public const int MvxListView_MvxDropDownItemTemplate = 1;
			
			// aapt resource value: 0
			public const int MvxListView_MvxItemTemplate = 0;
			
			public static int[] SearchView = new int[] {
					16843039,
					16843296,
					16843364,
					2130772063,
					2130772064};
			
			// aapt resource value: 2
			public const int SearchView_android_imeOptions = 2;
			
			// aapt resource value: 1
			public const int SearchView_android_inputType = 1;
			
			// aapt resource value: 0
			public const int SearchView_android_maxWidth = 0;
			
			// aapt resource value: 3
			public const int SearchView_iconifiedByDefault = 3;
			
			// aapt resource value: 4
			public const int SearchView_queryHint = 4;
			
			public static int[] Spinner = new int[] {
					16842927,
					16843125,
					16843126,
					16843362,
					16843436,
					16843437,
					2130772054,
					2130772055,
					2130772056,
					2130772057};
			
			// aapt resource value: 4
			public const int Spinner_android_dropDownHorizontalOffset = 4;
			
			// aapt resource value: 1
			public const int Spinner_android_dropDownSelector = 1;
			
			// aapt resource value: 5
			public const int Spinner_android_dropDownVerticalOffset = 5;
			
			// aapt resource value: 3
			public const int Spinner_android_dropDownWidth = 3;
			
			// aapt resource value: 0
			public const int Spinner_android_gravity = 0;
			
			// aapt resource value: 2
			public const int Spinner_android_popupBackground = 2;
			
			// aapt resource value: 9
			public const int Spinner_disableChildrenWhenDisabled = 9;
			
			// aapt resource value: 8
			public const int Spinner_popupPromptView = 8;
			
			// aapt resource value: 6
			public const int Spinner_prompt = 6;
			
			// aapt resource value: 7
			public const int Spinner_spinnerMode = 7;
			
			public static int[] Theme = new int[] {
					2130772044,
					2130772045,
					2130772046,
					2130772047,
					2130772048,
					2130772049,
					2130772122,
					2130772123,
					2130772124};
			
			// aapt resource value: 0
			public const int Theme_actionDropDownStyle = 0;
			
			// aapt resource value: 1
			public const int Theme_dropdownListPreferredItemHeight = 1;
			
			// aapt resource value: 6
			public const int Theme_PrimaryListTextStyle = 6;
			
			// aapt resource value: 7
			public const int Theme_headerStyle = 7;
			
			// aapt resource value: 5
			public const int Theme_listChoiceBackgroundIndicator = 5;
			
			// aapt resource value: 8
			public const int Theme_listViewItemButtonStyle = 8;
			
			// aapt resource value: 4
			public const int Theme_panelMenuListTheme = 4;
			
			// aapt resource value: 3
			public const int Theme_panelMenuListWidth = 3;
			
			// aapt resource value: 2
			public const int Theme_popupMenuStyle = 2;
			
			public static int[] View = new int[] {
					16842970,
					2130772029,
					2130772030};
			
			// aapt resource value: 0
			public const int View_android_focusable = 0;
			
			// aapt resource value: 2
			public const int View_paddingEnd = 2;
			
			// aapt resource value: 1
			public const int View_paddingStart = 1;
			
			public static int[] WalletFragmentOptions = new int[] {
					2130772100,
					2130772101,
					2130772102,
					2130772103};
			
			// aapt resource value: 1
			public const int WalletFragmentOptions_environment = 1;
			
			// aapt resource value: 3
			public const int WalletFragmentOptions_fragmentMode = 3;
			
			// aapt resource value: 2
			public const int WalletFragmentOptions_fragmentStyle = 2;
			
			// aapt resource value: 0
			public const int WalletFragmentOptions_theme = 0;
			
			public static int[] WalletFragmentStyle = new int[] {
					2130772104,
					2130772105,
					2130772106,
					2130772107,
					2130772108,
					2130772109,
					2130772110,
					2130772111,
					2130772112,
					2130772113,
					2130772114};
			
			// aapt resource value: 3
			public const int WalletFragmentStyle_buyButtonAppearance = 3;
			
			// aapt resource value: 0
			public const int WalletFragmentStyle_buyButtonHeight = 0;
			
			// aapt resource value: 2
			public const int WalletFragmentStyle_buyButtonText = 2;
			
			// aapt resource value: 1
			public const int WalletFragmentStyle_buyButtonWidth = 1;
			
			// aapt resource value: 6
			public const int WalletFragmentStyle_maskedWalletDetailsBackground = 6;
			
			// aapt resource value: 8
			public const int WalletFragmentStyle_maskedWalletDetailsButtonBackground = 8;
			
			// aapt resource value: 7
			public const int WalletFragmentStyle_maskedWalletDetailsButtonTextAppearance = 7;
			
			// aapt resource value: 5
			public const int WalletFragmentStyle_maskedWalletDetailsHeaderTextAppearance = 5;
			
			// aapt resource value: 10
			public const int WalletFragmentStyle_maskedWalletDetailsLogoImageType = 10;
			
			// aapt resource value: 9
			public const int WalletFragmentStyle_maskedWalletDetailsLogoTextColor = 9;
			
			// aapt resource value: 4
			public const int WalletFragmentStyle_maskedWalletDetailsTextAppearance = 4;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
