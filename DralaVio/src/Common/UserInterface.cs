/*
 * Builds and restyles the app's Xamarin.Forms controls, reaches platform services and shows
 * dialogs, all through static members. Styling starts from hex string constants, which are turned
 * into Color fields when the type is initialised. The factory and Change methods read those fields
 * and the persisted LargeText setting each time they run, so a setting change reaches only
 * controls built or restyled afterwards. The file, image, network, speech, clipboard, orientation
 * and folder helpers resolve their platform service through DependencyService on every call and
 * pass the result back. Pages register themselves through the static page properties. The alert,
 * confirm and action sheet helpers show their dialog on the first of the module, detail and master
 * pages that is set, so one of those must be assigned before any dialog can appear.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.ComponentModel;
using DralaVio.Core;
using DralaVio.Core.Modules;
using DralaVio.Core.Dependency;
using DralaVio.Pages;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.Media;
using Plugin.Media.Abstractions;
using SkiaSharp.Views.Forms;
using SignaturePad.Forms;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;


namespace DralaVio.Common
{
    /// <summary>
    /// Static helpers for the whole app: shared constants, page references, styled control
    /// factories, media, speech, files and alerts. All state is static, so there is one set per
    /// process.
    /// </summary>
    public class UserInterface
    {
        // System  =====================================================================
        public const string strAppTitle = "PrivoVo";
        public const string strAppPurpose = "Project Management";
        public const string strAlert_WorkInProgress = "The Option you have Selected is Work in Progress";
        /// <summary>
        /// Alert_InvalidNetworkConnection picks one of these three texts through Device.OnPlatform,
        /// in iOS, Android, Windows order. Changing the wording of one platform leaves the other
        /// two as they are.
        /// </summary>
        public const string strAlert_InvalidNetworkConnection_IOS = "Your iPad is NOT Connected to the Internet";
        public const string strAlert_InvalidNetworkConnection_Android = "Your Android Tablet is NOT Connected to the Internet";
        public const string strAlert_InvalidNetworkConnection_WinPhone = "Your Windows Tablet is NOT Connected to the Internet";
        public const string strAlert_InvalidURL = "The Requested URL is Currently Unavailable";
        public const string strAlert_InvalidLogin = "You MUST Sign in before you can Synchronise Data.";
        public const string strAlert_VoiceRecorder_NotRecorded = "Your Speech has NOT been Recognised.";
        /// <summary>
        /// These texts are the dialog button labels. ActionSheet_Select passes strAction_Cancel as
        /// the cancel button and also returns it when no page is set or the sheet fails.
        /// IsActionValid rejects the same text, so all of these places depend on this one value
        /// staying the same.
        /// </summary>
        public const string strAction_OK = "OK";
        public const string strAction_Cancel = "Cancel";
        public const string strAction_No = "No";
        public const string strAction_Yes = "Yes";
        /// <summary>
        /// Used as a divider row in action sheets. ActionSheet_Select never returns it and
        /// IsActionValid rejects it.
        /// </summary>
        public const string strAction_Separator = "────────────────────────────";
        public const string strSwitch_Yes = "YES";
        public const string strSwitch_No = "NO";
        /// <summary>
        /// CreateButtonVoiceRecorder gives every recorder button this text. Recorder buttons
        /// therefore all look alike, and their Name is what tells them apart.
        /// </summary>
        public const string strVoiceRecorder_Start = "Begin Dictation";
        /// <summary>
        /// Marker text for an empty answer. IsActionValidNotNR and IsStringValid can treat it as
        /// invalid.
        /// </summary>
        public const string strNotRecorded = "(NOT RECORDED)";
        public const string strNotApplicable = "Not Applicable";
        /// <summary>
        /// "C0" is the currency format with no decimal places.
        /// </summary>
        public const string strFormatCurrency = "C0";
        /// <summary>
        /// Fixed day/month/year order, whatever the device culture.
        /// </summary>
        public const string strFormatDate = "dd/MM/yyyy";
        /// <summary>
        /// strVerticalSeparator and cItemSeparator hold the same bar character. One is a string,
        /// for joining text; the other is a char, the form String.Split takes.
        /// </summary>
        public const string strVerticalSeparator = "|";
        public const string strNewLine = "\n";
        public const char cItemSeparator = '|';
        /// <summary>
        /// GetDeviceType and GetDeviceName return one of these three names. The Android name is
        /// also the token that ReadGettingStarted_HTML and ReadGettingStarted_Text replace in the
        /// help text, so on Android the replacement leaves the text unchanged.
        /// </summary>
        public const string strAndroidTablet = "Android Tablet";
        public const string strIPAD = "iPad";
        public const string strWindowsTablet = "Windows Tablet";

        // UI Layout -----------------------------------------------------------------------
        public const double dblImageScaleFactor = 0.98;
        public const double dblOpacity_Normal = 1.0;
        public const double dblOpacity_Dimmed = 0.6;
        /// <summary>
        /// Fallback ratios. GetImageAspectRatioH returns dblPhotoAspectRatio and
        /// GetImageAspectRatioV returns dblPhotoAspectRatioV whenever no file name is given or the
        /// file does not exist.
        /// </summary>
        public const double dblPhotoAspectRatio = 1.22;
        public const double dblPhotoAspectRatioV = 0.75;
        /// <summary>
        /// -1 is the Xamarin.Forms value for "no size request", which lets the layout decide.
        /// </summary>
        public const double dblAutoHeight = -1;
        public const double dblAutoWidth = -1;
        /// <summary>
        /// Separator thicknesses in device-independent units, passed as the thickness argument of
        /// the separator factories. A thicker value raises the HeightRequest of a horizontal line
        /// or the WidthRequest of a vertical one.
        /// </summary>
        public const int intWidthSeparator = 1;
        public const int intWidthSeparatorMedium = 2;
        public const int intWidthSeparatorThick = 3;
        public const int intWidthSeparatorExtraThick = 6;
        public const int intPaddingLeft = 10;
        public const int intPaddingRight = 10;
        public const int intPaddingTop = 10;
        public const int intPaddingBottom = 10;
        public const int intPaddingPictureFrameVertical = 20;
        public const int intPaddingPictureFrameHorizontal = 20;
        public const int intPaddingPictureFrameVerticalThin = 10;
        public const int intPaddingPictureFrameHorizontalThin = 10;
        public const int intColSpacingNavAndroid = 3;
        public const int intRowSpacingNavAndroid = 2;
        public const int intColSpacingNavIOS = 2;
        public const int intRowSpacingNavIOS = 2;
        public const int intWidthSave = 120;
        public const int intWidthCancel = 120;
        public const int intWidthClose = 120;
        public const int intWidthPreset = 90;
        public const int intWidthVR = 50;
        public const int intWidthCalc = 50;
        public const int intWidthCalcP = 40;
        public const int intWidthWebView = 90;
        public const int intWidthTopBottom = 90;
        /// <summary>
        /// Most control heights come in pairs: one value for Android and Windows, and one with an
        /// IOS suffix. The factories choose between them with Device.OnPlatform, so for example
        /// CreateButtonNav requests 40 on iOS and 50 on the other platforms.
        /// </summary>
        public const int intHeightNavButton = 50;
        public const int intHeightNavGrid = 54;
        public const int intHeightComplianceButton = 36;
        public const double dblColHeaderHeight = 32;
        public const int intHeightNavButtonIOS = 40;
        public const int intHeightNavGridIOS = 44;
        public const int intHeightComplianceButtonIOS = 30;
        public const double dblColHeaderHeightIOS = 26;
        /// <summary>
        /// The inline button height, 46, applies on every platform without a per-platform choice.
        /// The inline, action-list, voice-recorder and calculator factories all request it.
        /// </summary>
        public const int intHeightInlineButton = 46;
        public const int intHeightInlineButton_SmallFont = 38;
        public const int intHeightWebLinkButton = 50;
        public const int intHeightWebLinkButtonIOS = 60;
        /// <summary>
        /// The nav pair, radius 8 and border width 2, is used by the nav, alpha, calculator,
        /// action-list, voice-recorder and camera buttons. The plain pair, radius 6 and width 1, is
        /// used only by CreateButtonInline and ChangeButtonInline.
        /// </summary>
        public const int intButtonNavBorderRadius = 8;
        public const int intButtonNavBorderWidth = 2;
        public const int intButtonBorderRadius = 6;
        public const int intButtonBorderWidth = 1;
        public const int intHeightSpacer = 10;
        public const int intHeightHeader = 40;
        public const int intHeightHeader2 = 60;
        public const int intHeightText = 26;
        public const int intHeightSwitch = 44;
        public const int intHeightHelpHeader = 50;
        public const int intHeightHelpSubHeader = 30;


        // Screen Columns -----------------------------------------------------------------------
        // +-1-+-2--+-3--+-4--+-5-+-6-+-7-+-8-+-9-+-10+-11+-12+
        // | 1 |  2 |  3 |  4 | 5 | 6 | 7 | 8 | 9 | 10| 11| 12|
        // +---+----+----+----+---+---+---+---+---+---+---+---+
        // Note: 0 Based Column Settings            
        public const int intCol1 = 0;
        public const int intCol2 = 1;
        public const int intCol3 = 2;
        public const int intCol4 = 3;
        public const int intCol5 = 4;
        public const int intCol6 = 5;
        public const int intCol7 = 6;
        public const int intCol8 = 7;
        public const int intCol9 = 8;
        public const int intCol10 = 9;
        public const int intCol11 = 10;
        public const int intCol12 = 11;


        // Status  -----------------------------------------------------------------------
        public const string strStatus_Invalid = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";
        public const string strStatus_Completion = "(*) ALL Marked Fields Require Data Input";


        // Colors -----------------------------------------------------------------------
        public const string strColorBlack = "#000000";
        public const string strColorIndigo = "#4B0082";
        public const string strColorPurpleIris = "#571B7E";
        public const string strColorPurpleJam = "#6A287E";
        public const string strColorChartreuse = "#8AFB17";
        public const string strColorGood = "#008000";
        public const string strColorBad = "#E41B17";
        public const string strColorNeutral = "#F88017";
        public const string strColorPhaseText = "#FFFFFF";
        public const string strColorPhaseBackground = "#6A287E";
        public const string strColorPhase1Background = "#E41B17";
        public const string strColorPhase2Background = "#9E6600";
        public const string strColorPhase3Background = "#E8A317";
        public const string strColorPhase4Background = "#41A317";
        public const string strColorDralaVio = "#9c27b0";
        public const string strColorDralaVioDark = "#6A287E";
        public const string strColorStatusForeground = "#FF0000";
        public const string strColorStatusBackground = "#FDEEF4";
        public const string strColorStatusBackgroundAlt = "#FFF5EE";
        public const string strColorProgressBar_Progress = "#6A287E";
        public const string strColorProgressBar_Track = "#F3E9F5";
        public const string strColorTitleText = "#000000";
        public const string strColorHeaderText = "#3B3131";
        public const string strColorHeaderBackground = "#E5E4E2";
        public const string strColorRowShading = "#F9F8F6";
        public const string strColorSeparator = "#837E7C";
        public const string strColorSeparatorLight = "#D3CECC";
        public const string strColorRowShadingListViewHeader = "#EFEEEC";
        public const string strColorRowShadingListView = "#EFEEEC";
        public const string strColorBackground = "#FFFFFF";
        public const string strColorTextEnabled = "#6D6363";
        public const string strColorTextDisabled = "#ABA6A4";
        public const string strColorBorderDisabled = "#ABA6A4";
        public const string strColorBorder = "#3B3131";
        public const string strColorFrame = "#BFBAB8";
        public const string strColorFrameDark = "#3B3131";
        public const string strColorFrameSelected = "#9c27b0";
        public const string strColorFrameHighlighted = "#41A317";
        public const string strColorImageBackground = "#EFEEEC";
        public const string strColorWebLink = "#1589FF";
        public const string strColorSelectedItem = "#82CAFA";
        public const string strColorListViewItem = "#0020C2";
        public const string strColorOverlayDisabled = "#2C3539";
        public const string strColorOverlaySelected = "#F87217";
        public const string strColorSignatureBackground = "#EFEEEC";
        /// <summary>
        /// The Color fields are static but not readonly. Assigning a new value at run time
        /// therefore affects only controls that are created or restyled after the assignment.
        /// </summary>
        public static Color objColorBlack = Color.FromHex(strColorBlack);
        public static Color objColorIndigo = Color.FromHex(strColorIndigo);
        public static Color objColorPurpleIris = Color.FromHex(strColorPurpleIris);
        public static Color objColorPurpleJam = Color.FromHex(strColorPurpleJam);
        public static Color objColorChartreuse = Color.FromHex(strColorChartreuse);
        public static Color objColorDralaVio = Color.FromHex(strColorDralaVio);
        public static Color objColorDralaVioDark = Color.FromHex(strColorDralaVioDark);
        /// <summary>
        /// Several fields share one source string. For example objColorBorderButton,
        /// objColorSeparator, objColorQuestionPrimary and objColorBgSelected are all built from
        /// strColorDralaVio, so a change to that string reaches all of them at once.
        /// </summary>
        public static Color objColorGrid = Color.FromHex(strColorBackground);
        public static Color objColorGridDisabled = Color.FromHex(strColorTextDisabled);
        public static Color objColorQuestionPrimary = Color.FromHex(strColorDralaVio);
        public static Color objColorQuestionSecondary = Color.FromHex(strColorTextEnabled);
        public static Color objColorFgStatusMain = Color.FromHex(strColorStatusForeground);
        public static Color objColorFgStatus = Color.FromHex(strColorBad);
        public static Color objColorBgStatus = Color.FromHex(strColorStatusBackground);
        public static Color objColorBgStatusAlt = Color.FromHex(strColorStatusBackgroundAlt);
        public static Color objColorSeparator = Color.FromHex(strColorDralaVio);
        public static Color objColorSeparatorDark = Color.FromHex(strColorDralaVioDark);
        public static Color objColorSeparatorBright = Color.FromHex(strColorBad);
        public static Color objColorSeparatorAlt = Color.FromHex(strColorSeparator);
        public static Color objColorSeparatorLight = Color.FromHex(strColorSeparatorLight);
        public static Color objColorFgTitle = Color.FromHex(strColorTitleText);
        public static Color objColorFgHeader = Color.FromHex(strColorHeaderText);
        public static Color objColorBgHeader = Color.FromHex(strColorHeaderBackground);
        public static Color objColorBgRowAlt = Color.FromHex(strColorRowShading);
        public static Color objColorBgListViewHeader = Color.FromHex(strColorRowShadingListViewHeader);
        public static Color objColorBgRowAltListView = Color.FromHex(strColorRowShadingListView);
        public static Color objColorFgGeneral = Color.FromHex(strColorTextEnabled);
        public static Color objColorBgGeneral = Color.FromHex(strColorBackground);
        public static Color objColorLabelEnabled = Color.FromHex(strColorTextEnabled);
        public static Color objColorLabelDisabled = Color.FromHex(strColorTextDisabled);
        public static Color objColorButtonBorder = Color.FromHex(strColorDralaVio);
        public static Color objColorButtonText = Color.FromHex(strColorTextEnabled);
        public static Color objColorButtonBackground = Color.FromHex(strColorBackground);
        public static Color objColorUPRN = Color.FromHex(strColorDralaVio);
        public static Color objColorPass = Color.FromHex(strColorGood);
        public static Color objColorFail = Color.FromHex(strColorBad);
        public static Color objColorNeutral = Color.FromHex(strColorNeutral);
        public static Color objColorPhaseText = Color.FromHex(strColorPhaseText);
        public static Color objColorPhaseBackground = Color.FromHex(strColorPhaseBackground);
        public static Color objColorPhase1Background = Color.FromHex(strColorPhase1Background);
        public static Color objColorPhase2Background = Color.FromHex(strColorPhase2Background);
        public static Color objColorPhase3Background = Color.FromHex(strColorPhase3Background);
        public static Color objColorPhase4Background = Color.FromHex(strColorPhase4Background);
        public static Color objColorBorderButtonSelected = Color.FromHex(strColorBorder);
        public static Color objColorBorderButton = Color.FromHex(strColorDralaVio);
        public static Color objColorFgButton = Color.FromHex(strColorTextEnabled);
        public static Color objColorBgButton = Color.FromHex(strColorBackground);
        /// <summary>
        /// Selected buttons use objColorFgSelected, built from strColorBackground, as their text
        /// colour and objColorBgSelected, the brand colour, as their background. The result is
        /// page-coloured text on a filled brand-coloured button.
        /// </summary>
        public static Color objColorFgSelected = Color.FromHex(strColorBackground);
        public static Color objColorBgSelected = Color.FromHex(strColorDralaVio);
        public static Color objColorImageBackground = Color.FromHex(strColorImageBackground);
        public static Color objColorFrame = Color.FromHex(strColorFrame);
        public static Color objColorFrameDark = Color.FromHex(strColorFrameDark);
        public static Color objColorFrameSelected = Color.FromHex(strColorFrameSelected);
        public static Color objColorFrameHighlighted = Color.FromHex(strColorFrameHighlighted);
        public static Color objColorBackground = Color.FromHex(strColorBackground);
        public static Color objColorWebLink = Color.FromHex(strColorWebLink);
        public static Color objColorSelectedItem = Color.FromHex(strColorSelectedItem);
        public static Color objColorListViewItem = Color.FromHex(strColorListViewItem);
        public static Color objColorOverlayDisabled = Color.FromHex(strColorOverlayDisabled);
        public static Color objColorOverlaySelected = Color.FromHex(strColorOverlaySelected);
        public static Color objColorSignatureBackground = Color.FromHex(strColorSignatureBackground);
        // --------------------------------------------------------------------------------


        // Controls -----------------------------------------------------------------------
        public static Font objFontMedium = Font.SystemFontOfSize(NamedSize.Medium);
        public static Font objFontSmall = Font.SystemFontOfSize(NamedSize.Small);
        // --------------------------------------------------------------------------------

        // Page Navigation/References -----------------------------------------------------------------------
        private static MainPage objMainPage = null;
        /// <summary>
        /// Only FindCurrentPage writes objCurrentPage, and the dialog helpers read it straight
        /// after calling FindCurrentPage.
        /// </summary>
        private static Page objCurrentPage = null;
        private static Main_Master objMasterPage = null;
        private static Main_Detail objDetailPage = null;
        private static Page objModulePage = null;
        /// <summary>
        /// The login page is stored here, but FindCurrentPage never picks it, so dialogs cannot be
        /// shown on it through this reference.
        /// </summary>
        private static LoginPage objLoginPage = null;
        /// <summary>
        /// Shared selection state, starting as null, false and 0. It is read and written only
        /// through the matching properties below and is not persisted.
        /// </summary>
        private static ListView objAddressList = null;
        private static bool bAddressList_ItemToggled = false;
        private static int intSelectedPropertyId = 0;
        /// <summary>
        /// Defaults to append, update and delete mode, so IsPAMode_Update is true until the mode is
        /// set to copy.
        /// </summary>
        private static PropertyAttributePageMode intPAMode = PropertyAttributePageMode.AppendUpdateDeleteAttributes;

        // Media ------------------------------------------------------------------------------
        private static MediaFile objMediaFile;

        // Enums -----------------------------------------------------------------------
        public enum MediaType : short
        {
            /// <summary>
            /// ChangeMediaFilename treats Undefined like Photo: it uses the images folder and the
            /// ".jpg" extension. Only Movie gets different handling.
            /// </summary>
            Undefined = 0,
            Photo = 1,
            Movie = 2
        }

        /// <summary>
        /// OpenURL returns one of these values. They start at 1, so a default value of 0 matches no
        /// member.
        /// </summary>
        public enum NetworkConnection : short
        {
            Success = 1,
            InvalidNetworkConnection = 2,
            InvalidURL = 3
        }

        /// <summary>
        /// IsPAMode_Update and IsPAMode_Copy each test for one of these two values. A value cast
        /// from any other number makes both of them return false.
        /// </summary>
        public enum PropertyAttributePageMode : short
        {
            AppendUpdateDeleteAttributes = 1,
            CopyAttributes = 2
        }

        // Core -----------------------------------------------------------------------
        public static string GetDeviceType()
        {
            // Device.OnPlatform takes its arguments in the order iOS, Android, Windows.
            // GetDeviceName returns the same value.
            return Device.OnPlatform(strIPAD, strAndroidTablet, strWindowsTablet);
        }

        /// <summary>
        /// MainPage is stored for other code to reach. FindCurrentPage never looks at it, so
        /// setting only MainPage is not enough for alerts to appear.
        /// </summary>
        public static MainPage MainPage
        {
            get { return objMainPage; }
            set { objMainPage = value; }
        }

        public static Main_Master MasterPage
        {
            get { return objMasterPage; }
            set { objMasterPage = value; }
        }

        /// <summary>
        /// Setting ModulePage makes it the target of every alert, confirm and action sheet, ahead
        /// of DetailPage and MasterPage. Setting it back to null lets dialogs fall back to the
        /// detail page.
        /// </summary>
        public static Page ModulePage
        {
            get { return objModulePage; }
            set { objModulePage = value; }
        }

        /// <summary>
        /// DetailPage is the second choice for dialogs and is used only while ModulePage is null.
        /// </summary>
        public static Main_Detail DetailPage
        {
            get { return objDetailPage; }
            set { objDetailPage = value; }
        }

        public static LoginPage LoginPage
        {
            get { return objLoginPage; }
            set { objLoginPage = value; }
        }

        public static ListView AddressList
        {
            get { return objAddressList; }
            set { objAddressList = value; }
        }

        public static bool AddressList_ItemToggled
        {
            get { return bAddressList_ItemToggled; }
            set { bAddressList_ItemToggled = value; }
        }

        /// <summary>
        /// Starts at 0. The setter stores any id it is given without checking it.
        /// </summary>
        public static int SelectedPropertyId
        {
            get { return intSelectedPropertyId; }
            set { intSelectedPropertyId = value; }
        }

        /// <summary>
        /// Defaults to AppendUpdateDeleteAttributes. The value lives only in memory and is reset
        /// when the process restarts.
        /// </summary>
        public static PropertyAttributePageMode PAMode
        {
            get { return intPAMode; }
            set { intPAMode = value; }
        }

        /// <summary>
        /// Compares with the stored mode, so exactly one of IsPAMode_Update and IsPAMode_Copy is
        /// true while PAMode holds one of the two defined values.
        /// </summary>
        public static bool IsPAMode_Update()
        {
            return (PAMode == PropertyAttributePageMode.AppendUpdateDeleteAttributes);
        }

        public static bool IsPAMode_Copy()
        {
            return (PAMode == PropertyAttributePageMode.CopyAttributes);
        }

        /// <summary>
        /// An auto-property that is not persisted, so it is false at every process start until code
        /// sets it.
        /// </summary>
        public static bool StartupSyncCheckRun { get; set; }

        /// <summary>
        /// Settings are stored as "True" or "False" strings in Application.Current.Properties and
        /// parsed back with Convert.ToBoolean. A missing key gives false.
        /// </summary>
        public static bool WelshLanguage {
            // Convert.ToBoolean parses the stored string case-insensitively, so "True" and "true"
            // both read as true. A stored string that is neither "True" nor "False" throws
            // FormatException, which is not caught here.
            get
            {
                bool bValue = false;
                // Checking the key first keeps a fresh install from reaching the dictionary
                // indexer for a missing key, which would throw KeyNotFoundException.
                if (Application.Current.Properties.ContainsKey("SYSTEM_WelshLanguage"))
                {
                    bValue = Convert.ToBoolean(Application.Current.Properties["SYSTEM_WelshLanguage"]);
                }
                return bValue;
            }
            set
            {
                // SavePropertiesAsync is not awaited, so the setter returns before the value is
                // persisted.
                Application.Current.Properties["SYSTEM_WelshLanguage"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Unlike the other settings, a missing key gives true, so large text is on until it is
        /// switched off.
        /// </summary>
        public static bool LargeText {
            get
            {
                bool bValue = true;
                if (Application.Current.Properties.ContainsKey("SYSTEM_LargeText"))
                {
                    bValue = Convert.ToBoolean(Application.Current.Properties["SYSTEM_LargeText"]);
                }
                return bValue;
            }
            set
            {
                // value.ToString() stores "True" or "False", which is exactly the form the getter
                // reads back with Convert.ToBoolean.
                Application.Current.Properties["SYSTEM_LargeText"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// A missing key gives false, so help is hidden until it is switched on.
        /// </summary>
        public static bool ShowHelp {
            get
            {
                bool bValue = false;
                if (Application.Current.Properties.ContainsKey("SYSTEM_ShowHelp"))
                {
                    bValue = Convert.ToBoolean(Application.Current.Properties["SYSTEM_ShowHelp"]);
                }
                return bValue;
            }
            set
            {
                Application.Current.Properties["SYSTEM_ShowHelp"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// IsRunning is left at its default of false, so the indicator stays hidden until the
        /// caller sets IsRunning.
        /// </summary>
        public static ActivityIndicator CreateActivityIndicator()
        {
            ActivityIndicator ai = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            return ai;
        }

        /// <summary>
        /// The navigation separators use objColorSeparator, the brand colour, at width 1. The
        /// parameterless overloads further down use objColorSeparatorAlt at the same width.
        /// </summary>
        public static BoxView CreateSeparatorHorizontalNavigationButtons()
        {
            return CreateSeparatorHorizontal(objColorSeparator, intWidthSeparator);
        }

        public static BoxView CreateSeparatorVerticalNavigationButtons()
        {
            return CreateSeparatorVertical(objColorSeparator, intWidthSeparator);
        }

        public static BoxView CreateSeparatorHorizontal()
        {
            return CreateSeparatorHorizontal(objColorSeparatorAlt, intWidthSeparator);
        }

        /// <summary>
        /// HeightRequest carries the thickness, so a thickness of 1 draws a 1-unit line at half
        /// opacity. The width of 100 is only a request; with the default Fill options a parent
        /// layout can stretch the line across its full width.
        /// </summary>
        public static BoxView CreateSeparatorHorizontal(Color objColor, double dblThickness)
        {
            var bx = new BoxView
            {
                Color = objColor,
                HeightRequest = dblThickness,
                WidthRequest = 100,
                Opacity = 0.5
            };

            return bx;
        }

        /// <summary>
        /// This overload requests a height of 0 and keeps full opacity. The line gets height only
        /// where its parent gives it space, such as a Grid row or a span.
        /// </summary>
        public static BoxView CreateSeparatorHorizontal(Color objColor)
        {
            var bx = new BoxView
            {
                Color = objColor,
                HeightRequest = 0,
                WidthRequest = 100
            };

            return bx;
        }

        public static BoxView CreateSeparatorVertical()
        {
            return CreateSeparatorVertical(objColorSeparatorAlt, intWidthSeparator);
        }

        /// <summary>
        /// The vertical line sets only WidthRequest, so its height comes entirely from the parent,
        /// for example the Grid row or rows it spans.
        /// </summary>
        public static BoxView CreateSeparatorVertical(Color objColor, double dblThickness)
        {
            var bx = new BoxView
            {
                Color = objColor,
                WidthRequest = dblThickness,
                Opacity = 0.5
            };

            return bx;
        }

        /// <summary>
        /// Row shading is a BoxView with height 0. Placed in a Grid cell it takes that cell's size,
        /// so content added to the same cell afterwards is drawn over the shade.
        /// </summary>
        public static BoxView CreateShading()
        {
            return CreateShading(objColorBgRowAlt);
        }

        public static BoxView CreateShading(Color objColor)
        {
            var bx = new BoxView
            {
                Color = objColor,
                HeightRequest = 0
            };

            return bx;
        }

        /// <summary>
        /// A transparent box of the given height. For example, CreateSpacer(intHeightSpacer) adds a
        /// 10-unit vertical gap.
        /// </summary>
        public static BoxView CreateSpacer(double dblHeight)
        {
            var bx = new BoxView
            {
                Color = Color.Transparent,
                HeightRequest = dblHeight,
                WidthRequest = 100
            };
            return bx;
        }

        /// <summary>
        /// The view is pinned to Start on both axes, so the requested width and height are kept and
        /// not stretched. HasShadow is turned off, so only the stroke and fill are drawn.
        /// </summary>
        public static RoundedBoxView CreateRoundedBoxView(double dblCornerRadius, Color objStrokeColor, double dblStrokeThickness, Color objFillColor, double dblWidth, double dblHeight)
        {
            var rbv = new RoundedBoxView
            {
                CornerRadius = dblCornerRadius,
                FillColor = objFillColor,
                StrokeColor = objStrokeColor,
                StrokeThickness = dblStrokeThickness,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = dblWidth,
                HeightRequest = dblHeight
            };

            return rbv;
        }

        /// <summary>
        /// dblRadius is used both as the corner radius and as the width and height. For example, 40
        /// gives a 40 by 40 box with a corner radius of 40.
        /// </summary>
        public static RoundedBoxView CreateCircle(double dblRadius, Color objStrokeColor, double dblStrokeThickness, Color objFillColor)
        {
            return CreateRoundedBoxView(dblRadius, objStrokeColor, dblStrokeThickness, objFillColor, dblRadius, dblRadius);
        }

        // ListView -----------------------------------------------------------------------
        public static ListView CreateListView(int intRowHeight = 0)
        {
            // Uses the RecycleElement strategy, which reuses cell instances as rows scroll. Cell
            // content must therefore follow the bound item and not be set once per cell.
            return CreateListView(ListViewCachingStrategy.RecycleElement, intRowHeight);
        }

        /// <summary>
        /// Pass a caching strategy when RecycleElement does not suit the cells. The row-height rule
        /// is the same in both overloads.
        /// </summary>
        public static ListView CreateListView(ListViewCachingStrategy enumCachingStrategy, int intRowHeight = 0)
        {
            var lv = new ListView(enumCachingStrategy)
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = objColorBackground
            };
            // A row height of 0 turns on uneven rows, sized by their cells. Any other value turns
            // them off and fixes every row to that height, for example 44 gives 44-unit rows.
            if (intRowHeight == 0)
            {
                lv.HasUnevenRows = true;
            }
            else
            {
                lv.HasUnevenRows = false;
                lv.RowHeight = intRowHeight;
            }

            return lv;
        }

        // Labels -----------------------------------------------------------------------
        public static Label CreateLabelTitle(string strText, bool bSpeak = true)
        {
            // Titles are always Large and bold. LargeText is not read here, unlike headers, which
            // step up from Medium to Large.
            double dblFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

            var lbl = new Label
            {
                Text = strText,
                FontSize = dblFontSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = objColorLabelEnabled,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // Speech Callback
            if (bSpeak) Label_EnableSpeech(ref lbl);
            return lbl;
        }

        /// <summary>
        /// Headers are Medium, or Large when LargeText is on. They are bold in the title colour and
        /// wrap by word, so a long heading takes extra lines.
        /// </summary>
        public static Label CreateLabelHeader(string strText, bool bSpeak = true)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            }

            var lbl = new Label
            {
                Text = strText,
                FontSize = dblFontSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = objColorFgTitle,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.WordWrap
            };

            // Speech Callback
            if (bSpeak) Label_EnableSpeech(ref lbl);
            return lbl;
        }

        /// <summary>
        /// Sets the same properties as CreateLabelHeader on an existing label, including its text.
        /// The label changes wherever it is already shown, so no new control has to be added.
        /// </summary>
        public static void ChangeLabelHeader(ref Label lbl, string strText, bool bSpeak = true)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            }

            lbl.Text = strText;
            lbl.FontSize = dblFontSize;
            lbl.FontAttributes = FontAttributes.Bold;
            lbl.TextColor = objColorFgTitle;
            lbl.BackgroundColor = Color.Transparent;
            lbl.HorizontalOptions = LayoutOptions.StartAndExpand;
            lbl.VerticalOptions = LayoutOptions.CenterAndExpand;
            lbl.LineBreakMode = LineBreakMode.WordWrap;

            // Speech Callback
            if (bSpeak) Label_EnableSpeech(ref lbl);
        }

        /// <summary>
        /// Body labels stay at Medium whatever LargeText says. Only headers and help labels grow
        /// with that setting.
        /// </summary>
        public static Label CreateLabel(string strText, bool bSpeak = true)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            var lbl = new Label
            {
                Text = strText,
                FontSize = dblFontSize,
                TextColor = objColorLabelEnabled,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.WordWrap
            };

            // Speech Callback
            if (bSpeak) Label_EnableSpeech(ref lbl);
            return lbl;
        }

        /// <summary>
        /// Matches CreateLabel: the size stays at Medium and LargeText is not checked. Text,
        /// colours, options and wrapping are all overwritten.
        /// </summary>
        public static void ChangeLabel(ref Label lbl, string strText, bool bSpeak = true)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            lbl.Text = strText;
            lbl.FontSize = dblFontSize;
            lbl.TextColor = objColorLabelEnabled;
            lbl.BackgroundColor = Color.Transparent;
            lbl.HorizontalOptions = LayoutOptions.StartAndExpand;
            lbl.VerticalOptions = LayoutOptions.CenterAndExpand;
            lbl.LineBreakMode = LineBreakMode.WordWrap;

            // Speech Callback
            if (bSpeak) Label_EnableSpeech(ref lbl);
        }

        /// <summary>
        /// Each call adds another tap recogniser, so calling it again for the same label (for
        /// example through ChangeLabel) makes one tap speak more than once.
        /// </summary>
        public static void Label_EnableSpeech(ref Label lbl)
        {
            // Each label gets its own recogniser, all sharing the single static Label_OnTapped
            // handler.
            var tgr = new TapGestureRecognizer();
            tgr.Tapped += Label_OnTapped;
            lbl.GestureRecognizers.Add(tgr);
        }

        /// <summary>
        /// The sender must be a Label, or the cast gives null and reading Text throws.
        /// </summary>
        public static void Label_OnTapped(object sender, EventArgs e)
        {
            // Speech goes through Speek, so a tap is silent while General.EnableSpeech is off. The
            // label text is passed through General.SpeechFriendlyText before it is spoken.
            Speek(General.SpeechFriendlyText((sender as Label).Text));
        }


        /// <summary>
        /// Same wiring as Label_EnableSpeech, but for a LabelEx and using LabelEx_OnTapped.
        /// </summary>
        public static void LabelEx_EnableSpeech(ref LabelEx lbl)
        {
            var tgr = new TapGestureRecognizer();
            tgr.Tapped += LabelEx_OnTapped;
            lbl.GestureRecognizers.Add(tgr);
        }

        public static void LabelEx_OnTapped(object sender, EventArgs e)
        {
            // The sender is read through an "as Label" cast. If the sender is not a Label, the
            // cast gives null and reading Text throws.
            Speek(General.SpeechFriendlyText((sender as Label).Text));
        }

        /// <summary>
        /// Like CreateLabel, but it builds a LabelEx and wires the LabelEx tap handler when bSpeak
        /// is set.
        /// </summary>
        public static LabelEx CreateLabelEx(string strText, bool bSpeak = true)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            var lbl = new LabelEx
            {
                Text = strText,
                FontSize = dblFontSize,
                TextColor = objColorLabelEnabled,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.WordWrap
            };

            // Speech Callback
            if (bSpeak) LabelEx_EnableSpeech(ref lbl);

            return lbl;
        }

        /// <summary>
        /// Help headers are Small, or Medium when LargeText is on. They are bold on the alternate
        /// row shade and use NoWrap, so a long heading stays on one line instead of wrapping.
        /// </summary>
        public static Label CreateLabelHelpHeader(string strText, bool bSpeak = true)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            }

            var lbl = new Label
            {
                Text = strText,
                FontSize = dblFontSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = objColorFgHeader,
                BackgroundColor = objColorBgRowAlt,
                LineBreakMode = LineBreakMode.NoWrap
            };

            // Speech Callback
            if (bSpeak) Label_EnableSpeech(ref lbl);
            return lbl;
        }

        /// <summary>
        /// Sub-headers use the same sizes as help headers, but in black on a transparent
        /// background, and they wrap by word.
        /// </summary>
        public static Label CreateLabelHelpSubHeader(string strText, bool bSpeak = true)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            }

            var lbl = new Label
            {
                Text = strText,
                FontSize = dblFontSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black,
                BackgroundColor = Color.Transparent,
                LineBreakMode = LineBreakMode.WordWrap
            };

            // Speech Callback
            if (bSpeak) Label_EnableSpeech(ref lbl);
            return lbl;
        }

        /// <summary>
        /// Applies header styling without touching the label's text or gesture recognisers, so no
        /// speech handler is added here.
        /// </summary>
        public static void FormatLabelHeader(ref Label lbl)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            }

            lbl.FontSize = dblFontSize;
            lbl.FontAttributes = FontAttributes.Bold;
            lbl.TextColor = objColorFgTitle;
            lbl.BackgroundColor = Color.Transparent;
            lbl.HorizontalOptions = LayoutOptions.StartAndExpand;
            lbl.VerticalOptions = LayoutOptions.CenterAndExpand;
            lbl.LineBreakMode = LineBreakMode.WordWrap;
        }

        /// <summary>
        /// Unlike ChangeLabel, this does not set LineBreakMode or Text, so the label keeps its
        /// current text and wrapping.
        /// </summary>
        public static void FormatLabel(ref Label lbl)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            lbl.FontSize = dblFontSize;
            lbl.TextColor = objColorLabelEnabled;
            lbl.BackgroundColor = Color.Transparent;
            lbl.HorizontalOptions = LayoutOptions.StartAndExpand;
            lbl.VerticalOptions = LayoutOptions.CenterAndExpand;
        }

        /// <summary>
        /// Adds three spaces on each side, so each call widens the text again.
        /// </summary>
        public static void PadLabel(ref Label lbl)
        {
            lbl.Text = "   " + lbl.Text + "   ";
        }

        // Button ------------------------------------------------------------------------------------------------------
        public static ButtonEx CreateButtonWebLink(string strText, double dblWidth = 0)
        {
            // Web links start at Small and grow to Medium with LargeText. The font is given as a
            // Font value rather than FontSize.
            Font fntButtonFont = Font.SystemFontOfSize(NamedSize.Small);

            if (LargeText)
            {
                fntButtonFont = Font.SystemFontOfSize(NamedSize.Medium);
            }

            // On ButtonEx, Underline, Capitals and TextAlign take strings such as "true", "false"
            // and "left" rather than bool or enum values. The button has a transparent background
            // and border, so it looks like underlined link text.
            ButtonEx btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorWebLink,
                BackgroundColor = Color.Transparent,
                BorderColor = Color.Transparent,
                Font = fntButtonFont,
                FontAttributes = FontAttributes.Bold,
                Underline = "true",
                HeightRequest = Device.OnPlatform(intHeightWebLinkButtonIOS, intHeightWebLinkButton, intHeightWebLinkButton),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // A width of 0 or less leaves WidthRequest unset, so the button sizes to its text.
            if (dblWidth > 0)
            {
                btn.WidthRequest = dblWidth;
            }

            return btn;
        }

        /// <summary>
        /// Always Small, whatever LargeText says. It is aligned End horizontally and Start
        /// vertically, so it sits at the top right of its container in a left-to-right layout.
        /// </summary>
        public static ButtonEx CreateButtonClearSignature(string strText)
        {
            Font fntButtonFont = Font.SystemFontOfSize(NamedSize.Small);

            ButtonEx btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorDralaVio,
                BackgroundColor = Color.Transparent,
                BorderColor = Color.Transparent,
                Font = fntButtonFont,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = Device.OnPlatform(intHeightWebLinkButtonIOS, intHeightWebLinkButton, intHeightWebLinkButton),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start
            };

            return btn;
        }

        /// <summary>
        /// The border always uses objColorBorderButton. A selected button swaps to
        /// objColorFgSelected text on objColorBgSelected, so in a row of inline buttons the chosen
        /// one appears filled.
        /// </summary>
        public static ButtonEx CreateButtonInline(string strText, bool bSelected, double dblWidth = 0)
        {
            Color objColorBorder = objColorBorderButton;
            Color objColorText = objColorFgButton;
            Color objColorBackground = objColorBgButton;

            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
            }

            // Only the text and background colours depend on bSelected. Border, size and font are
            // the same in both states.
            if (bSelected)
            {
                objColorText = objColorFgSelected;
                objColorBackground = objColorBgSelected;
            }

            var btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorText,
                BackgroundColor = objColorBackground,
                BorderColor = objColorBorder,
                FontSize = dblFontSize,
                FontAttributes = FontAttributes.None,
                BorderWidth = intButtonBorderWidth,
                BorderRadius = intButtonBorderRadius,
                HeightRequest = intHeightInlineButton,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            if (dblWidth > 0)
            {
                btn.WidthRequest = dblWidth;
            }

            return btn;
        }

        /// <summary>
        /// Restyles an existing button to the inline look. A width of 0 leaves any earlier
        /// WidthRequest in place rather than clearing it.
        /// </summary>
        public static void ChangeButtonInline(ref ButtonEx btn, string strText, bool bSelected, double dblWidth = 0)
        {
            Color objColorBorder = objColorBorderButton;
            Color objColorText = objColorFgButton;
            Color objColorBackground = objColorBgButton;

            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
            }

            if (bSelected)
            {
                objColorText = objColorFgSelected;
                objColorBackground = objColorBgSelected;
            }

            btn.Text = strText;
            btn.TextColor = objColorText;
            btn.BackgroundColor = objColorBackground;
            btn.BorderColor = objColorBorder;
            btn.FontSize = dblFontSize;
            btn.FontAttributes = FontAttributes.None;
            btn.BorderWidth = intButtonBorderWidth;
            btn.BorderRadius = intButtonBorderRadius;
            btn.HeightRequest = intHeightInlineButton;
            btn.HorizontalOptions = LayoutOptions.CenterAndExpand;
            btn.VerticalOptions = LayoutOptions.CenterAndExpand;

            // WidthRequest is only ever set here, never reset, so narrowing a button needs a
            // positive width.
            if (dblWidth > 0)
            {
                btn.WidthRequest = dblWidth;
            }
        }

        /// <summary>
        /// Action-list buttons show left-aligned text in its own case, because Capitals is "false".
        /// They use the nav border and radius with the fixed inline height, and StartAndExpand
        /// lines them up on the left.
        /// </summary>
        public static ButtonEx CreateButtonActionList(string strText, bool bSelected = false, double dblWidth = 0)
        {
            Color objColorBorder = objColorBorderButton;
            Color objColorText = objColorFgButton;
            Color objColorBackground = objColorBgButton;

            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
            }

            if (bSelected)
            {
                objColorText = objColorFgSelected;
                objColorBackground = objColorBgSelected;
            }

            var btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorText,
                BackgroundColor = objColorBackground,
                BorderColor = objColorBorder,
                FontSize = dblFontSize,
                Capitals = "false",
                TextAlign = "left",
                FontAttributes = FontAttributes.None,
                BorderWidth = intButtonNavBorderWidth,
                BorderRadius = intButtonNavBorderRadius,
                HeightRequest = intHeightInlineButton,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            if (dblWidth > 0)
            {
                btn.WidthRequest = dblWidth;
            }

            return btn;
        }

        /// <summary>
        /// Same keep-width rule as ChangeButtonInline. Unlike CreateButtonActionList, bSelected has
        /// no default here, so every call must say whether the button is selected.
        /// </summary>
        public static void ChangeButtonActionList(ref ButtonEx btn, string strText, bool bSelected, double dblWidth = 0)
        {
            Color objColorBorder = objColorBorderButton;
            Color objColorText = objColorFgButton;
            Color objColorBackground = objColorBgButton;
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
            }

            if (bSelected)
            {
                objColorText = objColorFgSelected;
                objColorBackground = objColorBgSelected;
            }

            btn.Text = strText;
            btn.TextColor = objColorText;
            btn.BackgroundColor = objColorBackground;
            btn.BorderColor = objColorBorder;
            btn.FontSize = dblFontSize;
            btn.Capitals = "false";
            btn.TextAlign = "left";
            btn.FontAttributes = FontAttributes.None;
            btn.BorderWidth = intButtonNavBorderWidth;
            btn.BorderRadius = intButtonNavBorderRadius;
            btn.HeightRequest = intHeightInlineButton;
            btn.HorizontalOptions = LayoutOptions.StartAndExpand;
            btn.VerticalOptions = LayoutOptions.CenterAndExpand;

            if (dblWidth > 0)
            {
                btn.WidthRequest = dblWidth;
            }
        }

        /// <summary>
        /// IsVisible and IsEnabled are read once, when the button is created. Later changes to
        /// General.EnableVoiceRecorder or to microphone availability do not update an existing
        /// button.
        /// </summary>
        public static ButtonEx CreateButtonVoiceRecorder(string strName, bool bSelected = true)
        {
            Color objColorBorder = objColorBorderButton;
            Color objColorText = objColorFgButton;
            Color objColorBackground = objColorBgButton;
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
            }

            // Selected uses the dark brand colour rather than objColorBgSelected, unlike the other
            // buttons.
            if (bSelected)
            {
                objColorText = objColorFgSelected;
                objColorBackground = objColorDralaVioDark;
            }

            // Every recorder button shows strVoiceRecorder_Start, so the Name passed in is what
            // tells one recorder button from another.
            ButtonEx btn = new ButtonEx
            {
                Name = strName,
                Text = strVoiceRecorder_Start,
                TextColor = objColorText,
                BackgroundColor = objColorBackground,
                BorderColor = objColorBorder,
                FontSize = dblFontSize,
                Capitals = "false",
                FontAttributes = FontAttributes.None,
                BorderWidth = intButtonNavBorderWidth,
                BorderRadius = intButtonNavBorderRadius,
                HeightRequest = intHeightInlineButton,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                IsVisible = General.EnableVoiceRecorder,
                IsEnabled = HasMicrophone()
            };

            return btn;
        }

        /// <summary>
        /// The width defaults to 120 and is always set, so a nav button never sizes to its text.
        /// HeightRequest is 40 on iOS and 50 elsewhere.
        /// </summary>
        public static ButtonEx CreateButtonNav(string strText, bool bSelected, double dblWidth = 120)
        {
            Color objColorBorder = objColorBorderButton;
            Color objColorText = objColorFgButton;
            Color objColorBackground = objColorBgButton;
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
            }

            if (bSelected)
            {
                objColorText = objColorFgSelected;
                objColorBackground = objColorBgSelected;
            }

            ButtonEx btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorText,
                BackgroundColor = objColorBackground,
                BorderColor = objColorBorder,
                FontSize = dblFontSize,
                FontAttributes = FontAttributes.None,
                BorderWidth = intButtonNavBorderWidth,
                BorderRadius = intButtonNavBorderRadius,
                WidthRequest = dblWidth,
                HeightRequest = Device.OnPlatform(intHeightNavButtonIOS, intHeightNavButton, intHeightNavButton),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            return btn;
        }

        /// <summary>
        /// Sets Font rather than FontSize and uses zero padding, so the text can use the whole
        /// requested width. The height is the platform nav height.
        /// </summary>
        public static ButtonEx CreateButtonAlpha(string strText, bool bSelected, double dblWidth)
        {
            Color objColorBorder = objColorBorderButton;
            Color objColorText = objColorFgButton;
            Color objColorBackground = objColorBgButton;
            Font fntButtonFont = Font.SystemFontOfSize(NamedSize.Small);

            if (LargeText)
            {
                fntButtonFont = Font.SystemFontOfSize(NamedSize.Medium);
            }

            if (bSelected)
            {
                objColorText = objColorFgSelected;
                objColorBackground = objColorBgSelected;
            }

            ButtonEx btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorText,
                BackgroundColor = objColorBackground,
                BorderColor = objColorBorder,
                Font = fntButtonFont,
                FontAttributes = FontAttributes.None,
                BorderWidth = intButtonNavBorderWidth,
                BorderRadius = intButtonNavBorderRadius,
                Padding = 0,
                WidthRequest = dblWidth,
                HeightRequest = Device.OnPlatform(intHeightNavButtonIOS, intHeightNavButton, intHeightNavButton),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            return btn;
        }

        /// <summary>
        /// Built like CreateButtonAlpha, but it uses FontSize and the fixed inline height of 46 on
        /// every platform.
        /// </summary>
        public static ButtonEx CreateButtonCalculator(string strText, bool bSelected, double dblWidth)
        {
            Color objColorBorder = objColorBorderButton;
            Color objColorText = objColorFgButton;
            Color objColorBackground = objColorBgButton;
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
            }

            if (bSelected)
            {
                objColorText = objColorFgSelected;
                objColorBackground = objColorBgSelected;
            }

            ButtonEx btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorText,
                BackgroundColor = objColorBackground,
                BorderColor = objColorBorder,
                FontSize = dblFontSize,
                FontAttributes = FontAttributes.None,
                BorderWidth = intButtonNavBorderWidth,
                BorderRadius = intButtonNavBorderRadius,
                Padding = 0,
                WidthRequest = dblWidth,
                HeightRequest = intHeightInlineButton,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            return btn;
        }

        /// <summary>
        /// Always drawn in the selected colours, with the selected border colour. Its font is one
        /// step larger than the other buttons: Medium, or Large when LargeText is on. It fills both
        /// axes of its cell.
        /// </summary>
        public static ButtonEx CreateButtonCamera(string strText, double dblWidth)
        {
            Font fntButtonFont = Font.SystemFontOfSize(NamedSize.Medium);

            if (LargeText)
            {
                fntButtonFont = Font.SystemFontOfSize(NamedSize.Large);
            }

            ButtonEx btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorFgSelected,
                BackgroundColor = objColorBgSelected,
                BorderColor = objColorBorderButtonSelected,
                Font = fntButtonFont,
                FontAttributes = FontAttributes.Bold,
                BorderWidth = intButtonNavBorderWidth,
                BorderRadius = intButtonNavBorderRadius,
                WidthRequest = dblWidth,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            return btn;
        }

        /// <summary>
        /// Restyles an existing button to the camera look. HeightRequest is not set, so any height
        /// it already had is kept.
        /// </summary>
        public static void ChangeButtonCamera(ref ButtonEx btn, string strText, double dblWidth)
        {
            Font fntButtonFont = Font.SystemFontOfSize(NamedSize.Medium);

            if (LargeText)
            {
                fntButtonFont = Font.SystemFontOfSize(NamedSize.Large);
            }

            btn.Text = strText;
            btn.TextColor = objColorFgSelected;
            btn.BackgroundColor = objColorBgSelected;
            btn.BorderColor = objColorBorderButtonSelected;
            btn.Font = fntButtonFont;
            // Unlike CreateButtonCamera, which uses bold, this sets the font attributes to None.
            btn.FontAttributes = FontAttributes.None;
            btn.BorderWidth = intButtonNavBorderWidth;
            btn.BorderRadius = intButtonNavBorderRadius;
            btn.WidthRequest = dblWidth;
            btn.HorizontalOptions = LayoutOptions.FillAndExpand;
            btn.VerticalOptions = LayoutOptions.FillAndExpand;
        }

        // Slider & Stepper -----------------------------------------------------------------------
        public static Slider CreateSlider(double dblMinimum, double dblMaximum, double dblValue, double dblWidth)
        {
            // The initialiser sets Minimum, then Maximum, then Value. The width is a request, and
            // StartAndExpand keeps the slider at the left of its space.
            Slider obj = new Slider
            {
                Minimum = dblMinimum,
                Maximum = dblMaximum,
                Value = dblValue,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = dblWidth
            };

            return obj;
        }

        /// <summary>
        /// Same property order as CreateSlider, with Increment set before Value.
        /// </summary>
        public static Stepper CreateStepper(double dblMinimum, double dblMaximum, double dblIncrement, double dblValue, double dblWidth)
        {
            Stepper obj = new Stepper
            {
                Minimum = dblMinimum,
                Maximum = dblMaximum,
                Increment = dblIncrement,
                Value = dblValue,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = dblWidth
            };

            return obj;
        }

        // Entry -----------------------------------------------------------------------
        public static EntryEx CreateEntryText(double dblWidth = 0, bool bPlaceholder = false)
        {
            // Entries are Small, or Medium when LargeText is on. The sizes come from the Entry
            // named sizes.
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
            }

            var ent = new EntryEx
            {
                Text = "",
                TextColor = objColorFgGeneral,
                BackgroundColor = objColorBgGeneral,
                FontSize = dblFontSize,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Keyboard = Keyboard.Text
            };
            // A positive width pins the entry to Start so that its WidthRequest is kept. Otherwise
            // HorizontalOptions stays at its default and the entry fills the available width.
            if (dblWidth > 0)
            {
                ent.HorizontalOptions = LayoutOptions.Start;
                ent.WidthRequest = dblWidth;
            }

            if (bPlaceholder)
            {
                ent.Placeholder = "(Data Input Required)";
            }

            return ent;
        }

        /// <summary>
        /// Resets Text to "" as well as the styling, and returns the same instance it was given.
        /// </summary>
        public static EntryEx ChangeEntryText(ref EntryEx ent, double dblWidth = 0, bool bPlaceholder = false)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
            }

            // Text starts as "" rather than null, so reading Text before the user types gives an
            // empty string. IsStringValid still counts that string as invalid.
            ent.Text = "";
            ent.TextColor = objColorFgGeneral;
            ent.BackgroundColor = objColorBgGeneral;
            ent.FontSize = dblFontSize;
            ent.VerticalOptions = LayoutOptions.StartAndExpand;
            ent.Keyboard = Keyboard.Text;
            if (dblWidth > 0)
            {
                ent.HorizontalOptions = LayoutOptions.Start;
                ent.WidthRequest = dblWidth;
            }

            // Placeholder is only ever set, never cleared, so calling with bPlaceholder false
            // leaves any placeholder from an earlier call in place.
            if (bPlaceholder)
            {
                ent.Placeholder = "(Data Input Required)";
            }
            return ent;
        }

        /// <summary>
        /// Identical to CreateEntryText except for the telephone keyboard. It uses the same width
        /// and placeholder rules.
        /// </summary>
        public static EntryEx CreateEntryTelephone(double dblWidth = 0, bool bPlaceholder = false)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
            }

            var ent = new EntryEx
            {
                Text = "",
                TextColor = objColorFgGeneral,
                BackgroundColor = objColorBgGeneral,
                FontSize = dblFontSize,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Keyboard = Keyboard.Telephone
            };

            if (dblWidth > 0)
            {
                ent.HorizontalOptions = LayoutOptions.Start;
                ent.WidthRequest = dblWidth;
            }

            if (bPlaceholder)
            {
                ent.Placeholder = "(Data Input Required)";
            }

            return ent;
        }

        /// <summary>
        /// Identical to CreateEntryText except for the email keyboard.
        /// </summary>
        public static EntryEx CreateEntryEmail(double dblWidth = 0, bool bPlaceholder = false)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
            }

            var ent = new EntryEx
            {
                Text = "",
                TextColor = objColorFgGeneral,
                BackgroundColor = objColorBgGeneral,
                FontSize = dblFontSize,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Keyboard = Keyboard.Email
            };

            if (dblWidth > 0)
            {
                ent.HorizontalOptions = LayoutOptions.Start;
                ent.WidthRequest = dblWidth;
            }

            if (bPlaceholder)
            {
                ent.Placeholder = "(Data Input Required)";
            }

            return ent;
        }

        /// <summary>
        /// Starts at "0" rather than empty, so an untouched field already holds a number.
        /// </summary>
        public static EntryEx CreateEntryNumeric(double dblWidth = 0)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Entry));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
            }

            // Keyboard.Numeric changes only the on-screen keyboard. The text is not checked to be
            // numeric here.
            var ent = new EntryEx
            {
                Text = "0",
                TextColor = objColorFgGeneral,
                BackgroundColor = objColorBgGeneral,
                FontSize = dblFontSize,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Keyboard = Keyboard.Numeric
            };
            if (dblWidth > 0)
            {
                ent.HorizontalOptions = LayoutOptions.Start;
                ent.WidthRequest = dblWidth;
            }

            return ent;
        }

        /// <summary>
        /// The height is always applied as HeightRequest. The width follows the positive-only rule
        /// used by the entries, and the comment placeholder is always set.
        /// </summary>
        public static EditorEx CreateEditor(double dblHeight, double dblWidth = 0)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Editor));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
            }

            var ed = new EditorEx
            {
                Text = "",
                TextColor = objColorFgGeneral,
                BackgroundColor = objColorBgGeneral,
                FontSize = dblFontSize,
                HeightRequest = dblHeight,
                Keyboard = Keyboard.Text,
                Placeholder = "(Enter Comments Here)"
            };

            if (dblWidth > 0)
            {
                ed.HorizontalOptions = LayoutOptions.Start;
                ed.WidthRequest = dblWidth;
            }

            return ed;
        }

        /// <summary>
        /// Restyles the editor and sets a new height. As with the entries, a width of 0 keeps the
        /// previous width.
        /// </summary>
        public static void ChangeEditor(ref EditorEx ed, double dblHeight, double dblWidth = 0)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Editor));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
            }

            // Any text already in the editor is cleared.
            ed.Text = "";
            ed.TextColor = objColorFgGeneral;
            ed.BackgroundColor = objColorBgGeneral;
            ed.FontSize = dblFontSize;
            ed.HeightRequest = dblHeight;
            ed.Keyboard = Keyboard.Text;
            ed.Placeholder = "(Enter Comments Here)";

            if (dblWidth > 0)
            {
                ed.HorizontalOptions = LayoutOptions.Start;
                ed.WidthRequest = dblWidth;
            }
        }

        /// <summary>
        /// The font size comes from the Editor named sizes and is cast to float for
        /// DatePickerEx.FontSize. Date is not set here, so the picker shows its default date until
        /// the caller assigns one.
        /// </summary>
        public static DatePickerEx CreateDatePicker(double dblWidth = 0)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Editor));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
            }

            // Format is the fixed strFormatDate pattern, so dates display the same way on every
            // device.
            DatePickerEx dp = new DatePickerEx
            {
                TextColor = objColorFgGeneral,
                BackgroundColor = objColorBgGeneral,
                FontSize = (float)dblFontSize,
                Format = strFormatDate,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            if (dblWidth > 0)
            {
                dp.HorizontalOptions = LayoutOptions.Start;
                dp.WidthRequest = dblWidth;
            }
            return dp;
        }

        /// <summary>
        /// Restyles an existing date picker without changing its selected date.
        /// </summary>
        public static void ChangeDatePicker(ref DatePickerEx dp, double dblWidth = 0)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Editor));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
            }

            dp.TextColor = objColorFgGeneral;
            dp.BackgroundColor = objColorBgGeneral;
            dp.FontSize = (float)dblFontSize;
            dp.Format = strFormatDate;
            // HorizontalOptions is reset to StartAndExpand before the width rule runs. Calling
            // with 0 therefore undoes an earlier Start pin but keeps the old WidthRequest.
            dp.HorizontalOptions = LayoutOptions.StartAndExpand;
            dp.VerticalOptions = LayoutOptions.StartAndExpand;
            if (dblWidth > 0)
            {
                dp.HorizontalOptions = LayoutOptions.Start;
                dp.WidthRequest = dblWidth;
            }
        }

        /// <summary>
        /// Convenience overload with width 0, so the picker keeps its default width. No item is
        /// selected, so SelectedIndex starts at -1.
        /// </summary>
        public static PickerEx CreatePicker(string strTitle, params string[] aItems)
        {
            return CreatePicker(strTitle, 0, aItems);
        }

        /// <summary>
        /// Items are added in the order given. Fonts are sized with the Editor named sizes, as in
        /// the date picker.
        /// </summary>
        public static PickerEx CreatePicker(string strTitle, double dblWidth, params string[] aItems)
        {
            double dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Editor));

            if (LargeText)
            {
                dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
            }

            PickerEx p = new PickerEx
            {
                Title = strTitle,
                TextColor = objColorFgGeneral,
                BackgroundColor = objColorBgGeneral,
                FontSize = (float)dblFontSize,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            if (dblWidth > 0)
            {
                p.HorizontalOptions = LayoutOptions.Start;
                p.WidthRequest = dblWidth;
            }

            // An empty list gives a picker with no items. Passing an explicit null for the params
            // array makes aItems null, and this loop then throws.
            foreach (string str in aItems)
            {
                p.Items.Add(str);
            }

            return p;
        }

        /// <summary>
        /// Replaces all items. With duplicate entries the last match is selected. When nothing
        /// matches, SelectedIndex is left as Clear left it.
        /// </summary>
        public static void FillPicker(ref PickerEx p, string strSelectedItem, params string[] aItems)
        {
            int intSelectedIndex = -1;
            int intIdx = -1;

            p.Items.Clear();
            foreach (string str in aItems)
            {
                // intIdx tracks the index of the item just added. For example, with items A, B, A
                // and strSelectedItem A, the index goes 0, 1, 2 and intSelectedIndex ends at 2.
                intIdx++;
                p.Items.Add(str);

                if (str == strSelectedItem)
                {
                    intSelectedIndex = intIdx;
                }
            }

            if (intSelectedIndex >= 0)
            {
                p.SelectedIndex = intSelectedIndex;
            }
        }

        // Switch -----------------------------------------------------------------------
        public static Switch CreateSwitch(bool bIsToggled = false)
        {
            // Device.OnPlatform takes iOS, Android, Windows in that order, so the switch is drawn
            // at 1.4 scale on Android and 1.0 on iOS and Windows.
            Switch sw = new Switch
            {
                IsToggled = bIsToggled,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Scale = Device.OnPlatform(1.0, 1.4, 1.0)
            };

            return sw;
        }

        /// <summary>
        /// Toggling IsToggled here raises the switch's Toggled event like a user change.
        /// </summary>
        public static void ChangeSwitch(ref Switch sw, bool bIsToggled)
        {
            // Also resets the scale and options, so a switch created elsewhere takes on the same
            // look as CreateSwitch.
            sw.IsToggled = bIsToggled;
            sw.BackgroundColor = Color.Transparent;
            sw.HorizontalOptions = LayoutOptions.StartAndExpand;
            sw.VerticalOptions = LayoutOptions.StartAndExpand;
            sw.Scale = Device.OnPlatform(1.0, 1.4, 1.0);
        }

        // Util -----------------------------------------------------------------------
        public static FrameEx CreatePictureFrame(ref ImageEx img, double dblPadding = 0)
        {
            // The image becomes the frame's single content. The frame background, objColorFrame,
            // shows in the padding around it like a mount, and the transparent outline and lack of
            // shadow leave only that border.
            FrameEx fra = new FrameEx
            {
                OutlineColor = Color.Transparent,
                BackgroundColor = objColorFrame,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(intPaddingPictureFrameHorizontal, intPaddingPictureFrameVertical, intPaddingPictureFrameHorizontal, intPaddingPictureFrameVertical),
                Content = img
            };
            // Any positive dblPadding replaces the default 20 by 20 padding on all four sides. A
            // value of 0 or less keeps the default.
            if (dblPadding > 0)
            {
                fra.Padding = new Thickness(dblPadding, dblPadding, dblPadding, dblPadding);
            }

            return fra;
        }

        /// <summary>
        /// The padding is reset to the default before dblPadding is applied, so calling with 0
        /// removes a custom padding set earlier. The frame's content is replaced with img.
        /// </summary>
        public static void ChangePictureFrame(ref FrameEx fra, ref ImageEx img, double dblPadding = 0)
        {
            fra.OutlineColor = Color.Transparent;
            fra.BackgroundColor = objColorFrame;
            fra.HasShadow = false;
            fra.HorizontalOptions = LayoutOptions.Start;
            fra.VerticalOptions = LayoutOptions.FillAndExpand;
            fra.Padding = new Thickness(intPaddingPictureFrameHorizontal, intPaddingPictureFrameVertical, intPaddingPictureFrameHorizontal, intPaddingPictureFrameVertical);
            fra.Content = img;
            if (dblPadding > 0)
            {
                fra.Padding = new Thickness(dblPadding, dblPadding, dblPadding, dblPadding);
            }
        }

        /// <summary>
        /// An empty frame with the picture-frame padding. It is aligned Start on both axes, so it
        /// sizes to whatever content the caller adds.
        /// </summary>
        public static FrameEx CreateFrame()
        {
            FrameEx fra = new FrameEx
            {
                OutlineColor = Color.Transparent,
                BackgroundColor = objColorFrame,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(intPaddingPictureFrameHorizontal, intPaddingPictureFrameVertical, intPaddingPictureFrameHorizontal, intPaddingPictureFrameVertical)
            };
            return fra;
        }

        /// <summary>
        /// The source is left unset, so the view shows nothing until the caller assigns one.
        /// </summary>
        public static WebViewEx CreateWebView()
        {
            WebViewEx obj = new WebViewEx
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            return obj;
        }

        /// <summary>
        /// The address is loaded as given. No network or host check is made, unlike OpenURL.
        /// </summary>
        public static WebViewEx CreateWebViewFromURL(string strURL)
        {
            WebViewEx obj = new WebViewEx
            {
                Source = new UrlWebViewSource
                {
                    Url = strURL
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            return obj;
        }

        /// <summary>
        /// An HTML string source, using StartAndExpand options and the general background, whereas
        /// the URL view fills its space.
        /// </summary>
        public static WebViewEx CreateWebViewFromString(string strHTML)
        {
            WebViewEx obj = new WebViewEx
            {
                Source = new HtmlWebViewSource
                {
                    Html = strHTML
                },
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = objColorBgGeneral
            };

            return obj;
        }

        /// <summary>
        /// The caption is left empty, and the signature line is transparent so only the prompt
        /// marks the pad.
        /// </summary>
        public static SignaturePadView CreateSignaturePadView(string strPromptText = "Sign Here:", double dblHeight = 200)
        {
            // The stroke is width 5 in objColorLabelDisabled. The clear text is fixed, while the
            // prompt text comes from the caller, with a default.
            SignaturePad.Forms.SignaturePadView obj = new SignaturePad.Forms.SignaturePadView
            {
                BackgroundColor = objColorSignatureBackground,
                CaptionText = "",
                CaptionTextColor = objColorFail,
                ClearText = "CLEAR SIGNATURE",
                ClearTextColor = objColorDralaVio,
                PromptText = strPromptText,
                PromptTextColor = objColorDralaVio,
                SignatureLineColor = Color.Transparent,
                StrokeColor = objColorLabelDisabled,
                StrokeWidth = 5,
                HeightRequest = dblHeight
            };

            return obj;
        }

        // Assets, Files, Folders -----------------------------------------------------------------------
        public static Stream ReadAssetStream(string strFileName)
        {
            // The three asset readers forward the name to the platform IFileSystem. How a missing
            // asset is reported depends on that implementation.
            return DependencyService.Get<IFileSystem>().ReadAssetStream(strFileName);
        }

        public static byte[] ReadAssetByteArray(string strFileName)
        {
            return DependencyService.Get<IFileSystem>().ReadAssetByteArray(strFileName);
        }

        public static string ReadAsset(string strFileName)
        {
            return DependencyService.Get<IFileSystem>().ReadAsset(strFileName);
        }

        /// <summary>
        /// "ALL" joins chapters C01 to C15, each followed by a space. Any other value is passed
        /// straight through as a single chapter key.
        /// </summary>
        public static string ReadGettingStarted_HTML()
        {
            string strHTML = "";
            if (General.QuickStartChapter == "ALL")
            {
                // Each chapter is read separately and followed by a space. If a chapter comes back
                // null, only the space is added, because C# string concatenation treats null as
                // empty.
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C01") +  " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C02") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C03") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C04") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C05") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C06") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C07") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C08") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C09") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C10") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C11") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C12") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C13") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C14") + " ";
                strHTML = strHTML + DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C15") + " ";

            } else
            {
                // Any other key, including one with no matching chapter, goes straight to the
                // platform reader. The Replace below needs that result to be non-null.
                strHTML = DependencyService.Get<IFileSystem>().ReadGettingStartedFull(General.QuickStartChapter);
            }
            // Replace Vars
            strHTML = strHTML.Replace(strAndroidTablet, UserInterface.GetDeviceName());
            return strHTML;
        }

        /// <summary>
        /// Plain-text version for speech. In "ALL" mode it joins only chapters C01 to C04.
        /// </summary>
        public static string ReadGettingStarted_Text()
        {
            string strText = "";
            if (General.QuickStartChapter == "ALL")
            {
                // Each chapter is turned into plain text before joining, so tags never reach the
                // speech engine.
                strText = strText + General.HtmlToText(DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C01")) + " ";
                strText = strText + General.HtmlToText(DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C02")) + " ";
                strText = strText + General.HtmlToText(DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C03")) + " ";
                strText = strText + General.HtmlToText(DependencyService.Get<IFileSystem>().ReadGettingStartedFull("C04")) + " ";
            }
            else
            {
                strText = General.HtmlToText(DependencyService.Get<IFileSystem>().ReadGettingStartedFull(General.QuickStartChapter));
            }
            // Replace Vars
            strText = strText.Replace(strAndroidTablet, UserInterface.GetDeviceName());
            // Spells out "UPRN" letter by letter and turns "*" and "/" into spaces, so
            // text-to-speech reads them naturally.
            strText = strText.Replace("UPRN", "U.P.R.N.");
            strText = strText.Replace("*", " ");
            strText = strText.Replace("/", " ");
            return strText;
        }

        public static string GetDeviceName()
        {
            return Device.OnPlatform(strIPAD, strAndroidTablet, strWindowsTablet);
        }

        /// <summary>
        /// Help is not opened; the work-in-progress alert is shown in its place.
        /// </summary>
        public static void OpenHelp()
        {
            Alert_WorkInProgress();
        }

        /// <summary>
        /// Checks run in order, network first and then host. The browser opens only on Success. No
        /// alert is shown here, so callers map the result to Alert_InvalidNetworkConnection or
        /// Alert_InvalidURL.
        /// </summary>
        public static NetworkConnection OpenURL(string strURL)
        {
            NetworkConnection intNetworkConnection = NetworkConnection.Success;

            if (!NetworkConnection_IsConnected())
            {
                intNetworkConnection = NetworkConnection.InvalidNetworkConnection;

            }
            else if (!NetworkConnection_IsHostReachable(strURL))
            {
                intNetworkConnection = NetworkConnection.InvalidURL;

            }
            else
            {
                // new Uri throws UriFormatException for a relative or malformed string. This is
                // not caught here, so it reaches the caller after both network checks have passed.
                Device.OpenUri(new Uri(strURL));
            }
            return intNetworkConnection;
        }

        /// <summary>
        /// Each of these helpers passes one fixed address to OpenURL and returns its result, so the
        /// caller decides which alert to show.
        /// </summary>
        public static NetworkConnection OpenURL_QuanoVio()
        {
            return OpenURL("http://vendor.example");
        }

        public static NetworkConnection OpenURL_QuanoVioRegistration()
        {
            return OpenURL("http://vendor.example/whqs");
        }

        public static NetworkConnection OpenURL_QuanoVio_Housing()
        {
            return OpenURL("http://vendor.example/housing.aspx");
        }

        public static NetworkConnection OpenURL_QuanoVio_Energy()
        {
            return OpenURL("http://vendor.example/energy.aspx");
        }

        public static NetworkConnection OpenURL_QuanoVio_Education()
        {
            return OpenURL("http://vendor.example/education.aspx");
        }

        public static NetworkConnection OpenURL_WHQS()
        {
            return OpenURL("http://gov.wales/statistics-and-research/welsh-housing-quality-standard/?lang=en");
        }

        public static bool NetworkConnection_IsConnected()
        {
            // Both network checks resolve INetworkConnection through DependencyService on every
            // call.
            return DependencyService.Get<INetworkConnection>().IsConnected;
        }

        public static bool NetworkConnection_IsHostReachable(string strURL)
        {
            return DependencyService.Get<INetworkConnection>().IsHostReachable(strURL);
        }

        // File / Folder --------------------------------------------------------------------
        public static bool FileDelete(string strFileName)
        {
            // The file helpers pass paths through unchanged and return the platform result as is.
            // Delete reports success as a bool; copy, rename and write return nothing.
            return DependencyService.Get<IFileSystem>().FileDelete(strFileName);
        }

        public static void FileCopy(string strFileNameSource, string strFileNameDestination)
        {
            DependencyService.Get<IFileSystem>().FileCopy(strFileNameSource, strFileNameDestination);
        }

        public static void FileRename(string strFileNameSource, string strFileNameDestination)
        {
            DependencyService.Get<IFileSystem>().FileRename(strFileNameSource, strFileNameDestination);
        }

        public static bool FileExists(string strFileName)
        {
            return DependencyService.Get<IFileSystem>().FileExists(strFileName);
        }

        public static byte[] FileRead(string strFileName)
        {
            return DependencyService.Get<IFileSystem>().FileRead(strFileName);
        }

        public static void FileWrite(string strFileName, byte[] aBuffer)
        {
            DependencyService.Get<IFileSystem>().FileWrite(strFileName, aBuffer);
        }
        // ----------------------------------------------------------------------------------------

        // Images --------------------------------------------------------------------
        public static bool GetImageSize(ref byte[] aImageData, ref int intWidth, ref int intHeight)
        {
            // The platform resizer writes the dimensions into the ref arguments. Its bool result
            // is returned unchanged.
            return DependencyService.Get<IResizeImage>().GetImageSize(ref aImageData, ref intWidth, ref intHeight);
        }

        /// <summary>
        /// The file is read and resized now, and each stream request from the ImageSource wraps the
        /// same resized array.
        /// </summary>
        public static ImageSource ResizeImageSource(string strFileName, int intQuality = 100, float dblWidth = 0, float dblHeight = 0)
        {
            // FileRead runs without an existence check, unlike ResizeImageFile, so a missing file
            // is handled however the platform reader handles it.
            byte[] aImageData = FileRead(strFileName);
            byte[] aImageDataResized = DependencyService.Get<IResizeImage>().ResizeImage(ref aImageData, intQuality, dblWidth, dblHeight);
            // Each request gets a fresh MemoryStream starting at position 0, so every load reads
            // the whole image.
            return ImageSource.FromStream(() => new MemoryStream(aImageDataResized));
        }

        /// <summary>
        /// A missing source is skipped silently and no destination is written. Source and
        /// destination may be the same path.
        /// </summary>
        public static void ResizeImageFile(string strFileNameSource, string strFileNameDestination, int intQuality = 100, float dblWidth = 0, float dblHeight = 0)
        {
            if (FileExists(strFileNameSource))
            {
                // When source and destination differ, the source file is left unchanged and the
                // destination receives the resized bytes.
                byte[] aImageData = FileRead(strFileNameSource);
                aImageData = DependencyService.Get<IResizeImage>().ResizeImage(ref aImageData, intQuality, dblWidth, dblHeight);
                FileWrite(strFileNameDestination, aImageData);
            }
        }

        /// <summary>
        /// Returns null when the file does not exist. Otherwise it returns bytes resized to
        /// dblWidth at quality 100, with height 0 passed to the resizer.
        /// </summary>
        public static byte[] ResizeImageFile(string strFileName, float dblWidth)
        {
            int intQuality = 100;
            float dblHeight = 0;
            byte[] aImageDataResized = null;

            if (FileExists(strFileName))
            {
                byte[] aImageData = FileRead(strFileName);
                aImageDataResized = DependencyService.Get<IResizeImage>().ResizeImage(ref aImageData, intQuality, dblWidth, dblHeight);
            }
            return aImageDataResized;
        }

        /// <summary>
        /// Overwrites the file in place with the stamped image. A missing file is skipped without
        /// error.
        /// </summary>
        public static void StampImageFile(string strFileName)
        {
            if (FileExists(strFileName))
            {
                byte[] aImageData = FileRead(strFileName);
                // StampImage receives the bytes by ref, and its return value is what gets written
                // back to the same path.
                aImageData = DependencyService.Get<IResizeImage>().StampImage(ref aImageData);
                FileWrite(strFileName, aImageData);
            }

        }

        /// <summary>
        /// Writes the resized bytes to strFileName. The caller's array is passed by ref to the
        /// resizer.
        /// </summary>
        public static void ResizeImageData(ref byte[] aImageData, string strFileName, int intQuality = 100, float dblWidth = 0, float dblHeight = 0)
        {
            byte[] aImageDataResized = DependencyService.Get<IResizeImage>().ResizeImage(ref aImageData, intQuality, dblWidth, dblHeight);
            FileWrite(strFileName, aImageDataResized);
        }

        /// <summary>
        /// Returns the resized bytes without writing a file. It uses the same quality 100 and
        /// height 0 as ResizeImageFile(string, float), but starts from bytes already in memory.
        /// </summary>
        public static byte[] ResizeImageData(ref byte[] aImageData, float dblWidth)
        {
            int intQuality = 100;
            float dblHeight = 0;
            return DependencyService.Get<IResizeImage>().ResizeImage(ref aImageData, intQuality, dblWidth, dblHeight);
        }

        /// <summary>
        /// Reads the whole stream into memory, resizes it to dblWidth at quality 100 with height 0,
        /// and optionally stamps the result. Stamping happens after resizing, so the stamp is drawn
        /// at the output size.
        /// </summary>
        public static MemoryStream ResizeImageStream(Stream objImageStream, float dblWidth, bool bPhotoStamp)
        {
            int intQuality = 100;
            float dblHeight = 0;
            MemoryStream objMemStream = new MemoryStream();

            // CopyTo reads from the stream's current position, so a stream that has already been
            // partly read gives only its remaining bytes. The source stream is not disposed here.
            objImageStream.CopyTo(objMemStream);
            byte[] aImageDataOriginal = objMemStream.ToArray();
            byte[] aImageDataResized = DependencyService.Get<IResizeImage>().ResizeImage(ref aImageDataOriginal, intQuality, dblWidth, dblHeight);

            MemoryStream objStreamResized;
            if (bPhotoStamp)
            {
                // A MemoryStream built from a byte array starts at position 0, so the ImageSource
                // can read the returned stream straight away.
                objStreamResized = new MemoryStream(DependencyService.Get<IResizeImage>().StampImage(ref aImageDataResized));
            }
            else
            {
                objStreamResized = new MemoryStream(aImageDataResized);
            }

            return objStreamResized;
        }

        /// <summary>
        /// Stamps an image at its original size. The input stream is read to its end but not closed
        /// here.
        /// </summary>
        public static MemoryStream StampImageStream(Stream objImageStream)
        {
            MemoryStream objMemStream = new MemoryStream();
            objImageStream.CopyTo(objMemStream);
            byte[] aImageDataOriginal = objMemStream.ToArray();
            return new MemoryStream(DependencyService.Get<IResizeImage>().StampImage(ref aImageDataOriginal));
        }

        /// <summary>
        /// Falls back to dblPhotoAspectRatioV (0.75) when no file name is given or the file does
        /// not exist.
        /// </summary>
        public static double GetImageAspectRatioV(string strFileName = null)
        {
            double dblAspectRatio = dblPhotoAspectRatioV;

            if ((!string.IsNullOrWhiteSpace(strFileName)) && FileExists(strFileName))
            {
                byte[] aImageData = FileRead(strFileName);
                dblAspectRatio = DependencyService.Get<IResizeImage>().GetImageAspectRatioV(ref aImageData);
            }

            return dblAspectRatio;
        }

        /// <summary>
        /// Falls back to dblPhotoAspectRatio (1.22) when no file name is given or the file does not
        /// exist.
        /// </summary>
        public static double GetImageAspectRatioH(string strFileName = null)
        {
            double dblAspectRatio = dblPhotoAspectRatio;

            if ((!string.IsNullOrWhiteSpace(strFileName)) && FileExists(strFileName))
            {
                byte[] aImageData = FileRead(strFileName);
                dblAspectRatio = DependencyService.Get<IResizeImage>().GetImageAspectRatioH(ref aImageData);
            }
            return dblAspectRatio;
        }

        /// <summary>
        /// For example, ("a.jpg", "_T.jpg") gives "a_T.jpg". A name not ending in ".jpg" has every
        /// ".png" replaced, and a name with neither extension comes back unchanged. A null source
        /// throws.
        /// </summary>
        public static string CreatePhotoFileName(string strFileNameSource, string strPhotoSuffix)
        {
            string strFileName = strFileNameSource;
            if (strFileName.EndsWith(".jpg"))
            {
                // Replace changes every ".jpg" in the name, not only the last. For example,
                // "a.jpg.jpg" with "_T.jpg" becomes "a_T.jpg_T.jpg".
                strFileName = strFileName.Replace(".jpg", strPhotoSuffix);
            }
            else
            {
                strFileName = strFileName.Replace(".png", strPhotoSuffix);
            }
            return strFileName;
        }

        /// <summary>
        /// The stream must support Length, and a single Read fills the buffer. A null stream or one
        /// that reads 0 bytes writes nothing.
        /// </summary>
        public static void SaveImageStream(string strFileName, Stream objStream)
        {
            if (objStream != null)
            {
                byte[] aImageData = new byte[objStream.Length];
                // The buffer is sized from Length but reading starts at the current position, so a
                // stream not at 0 leaves the end of the buffer as zeros. Convert.ToInt32 throws
                // OverflowException for a stream longer than int.MaxValue bytes.
                int intBytesRead = objStream.Read(aImageData, 0, Convert.ToInt32(objStream.Length));
                if (intBytesRead > 0)
                {
                    FileWrite(strFileName, aImageData);
                }
            }
        }

        // ----------------------------------------------------------------------------------------

        // Orientation ------------------------------------------------------------------------------
        public static bool IsOrientationLandscape()
        {
            // The landscape and portrait checks each ask the platform service separately. Each
            // call resolves IDeviceOrientation again.
            return DependencyService.Get<IDeviceOrientation>().IsLandscape();
        }

        public static bool IsOrientationPortrait()
        {
            return DependencyService.Get<IDeviceOrientation>().IsPortrait();
        }
        // ------------------------------------------------------------------------------------------


        // Folders  = ------------------------------------------------------------------------------
        public static bool FolderCreateAppImages()
        {
            // Each folder helper returns the platform's bool. The capture helpers call
            // FolderCreateImages and FolderCreateMovies without looking at it.
            return DependencyService.Get<IFileSystem>().FolderCreateAppImages();
        }

        public static bool FolderCreateImages()
        {
            return DependencyService.Get<IFileSystem>().FolderCreateImages();
        }

        public static bool FolderCreateMovies()
        {
            return DependencyService.Get<IFileSystem>().FolderCreateMovies();
        }

        public static string GetFolderPathAppImages()
        {
            // The paths come from IFileSystem properties. ChangeMediaFilename adds "/" and a file
            // name to the images and movies paths.
            return DependencyService.Get<IFileSystem>().FolderPathAppImages;
        }

        public static string GetFolderPathImages()
        {
            return DependencyService.Get<IFileSystem>().FolderPathImages;
        }

        public static string GetFolderPathMovies()
        {
            return DependencyService.Get<IFileSystem>().FolderPathMovies;
        }

        public static string GetFileName(string strFileName)
        {
            // The platform works out the file name part. ChangeMediaFilename uses it to drop the
            // plugin's directory from a captured path.
            return DependencyService.Get<IFileSystem>().GetFileName(strFileName);
        }
        // ------------------------------------------------------------------------------------------

        // Media Camera/Galler ----------------------------------------------------------------------
        public static bool CrossMedia_IsTakePhotoAvailable()
        {
            // Taking a photo needs both a camera and photo capture support. Picking needs only
            // pick support, so a device without a camera can still choose from the gallery.
            return (CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakePhotoSupported);
        }

        public static bool CrossMedia_IsSelectPhotoAvailable()
        {
            return CrossMedia.Current.IsPickPhotoSupported;
        }

        public static bool CrossMedia_IsTakeVideoAvailable()
        {
            // Video capture follows the same rule as photos: it needs both a camera and video
            // capture support.
            return (CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakeVideoSupported);
        }

        public static bool CrossMedia_IsSelectVideoAvailable()
        {
            return CrossMedia.Current.IsPickVideoSupported;
        }


        /// <summary>
        /// Returns the captured photo's path, or "" when permission is refused, the camera is
        /// unavailable or the user cancels. Permission failures raise an alert, and cancelling is
        /// silent.
        /// </summary>
        public static async Task<string> CrossMedia_TakePhoto(ImageEx imgPhoto, float dblImageWidth=0)
        {
            string strAppPath = "";

            // Privacy Settings -----------------------------------
            var objCameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
            // Both statuses are read before any prompt, so an app that already has both
            // permissions goes straight to the camera without a system dialog.
            var objStorageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);

            // The system prompt is shown only when either permission is missing, and both are
            // requested together so there is at most one prompt.
            if ((objCameraStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted) || (objStorageStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted))
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Camera, Permission.Storage });
                objCameraStatus = results[Permission.Camera];
                objStorageStatus = results[Permission.Storage];
            }

            // A camera refusal is reported in preference to a storage refusal, so only one alert
            // is shown even if both are denied.
            if (objCameraStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                Alert("You have been DENIED <Camera> Permission.  Please go to <Settings\\Applications\\Application Manager\\PrivoVo\\Permissions> and then switch ON the <Camera> Permission.");
            }
            else if (objStorageStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                Alert("You have been DENIED <Storage> Permission.  Please go to <Settings\\Applications\\Application Manager\\PrivoVo\\Permissions> and then switch ON the <Storage> Permission.");
            }
            else
            {
                if (CrossMedia_IsTakePhotoAvailable())
                {
                    // The images folder is created before capture, even though the plugin stores
                    // the file under its own "PrivoVoX" directory.
                    FolderCreateImages();
                    // The plugin is initialised before each capture. TakePhotoAsync returns null
                    // when the user backs out, which leaves strAppPath as "".
                    await CrossMedia.Current.Initialize();

                    // The result goes into the shared static objMediaFile, which
                    // CrossMedia_SelectPhoto also writes, so it holds the latest result of either
                    // helper, or null after a cancel. The default camera is Rear on iOS and
                    // Windows and Front on Android, by Device.OnPlatform order. Size, compression
                    // and album saving come from General settings.
                    objMediaFile = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                    {
                        DefaultCamera = Device.OnPlatform(Plugin.Media.Abstractions.CameraDevice.Rear, Plugin.Media.Abstractions.CameraDevice.Front, Plugin.Media.Abstractions.CameraDevice.Rear),
                        Directory = "PrivoVoX",
                        PhotoSize = Plugin.Media.Abstractions.PhotoSize.Custom,
                        CustomPhotoSize = General.GetPhotoSize,
                        CompressionQuality = General.GetPhotoQuality,
                        SaveToAlbum = General.PhotoAlbum,
                        AllowCropping = false
                    });

                    if (objMediaFile != null)
                    {
                        // The path returned is the plugin's own file and is not copied into the
                        // app images folder here. The video helpers show the copying pattern,
                        // ChangeMediaFilename followed by FileCopy.
                        strAppPath = objMediaFile.Path;
                        MediaFile objPhotoFile = objMediaFile;

                        // These sources reopen the file through their own reference to this
                        // capture each time the image loads, so a later capture or pick that
                        // replaces the shared static objMediaFile does not change what they read.
                        System.GC.Collect();
                        // A width of 0 means no resize. The stamp is applied only when
                        // General.PhotoStamp is set, and in the resize branch the stamp goes on
                        // after resizing.
                        if (dblImageWidth == 0)
                        {
                            // General.PhotoStamp is read once, when this branch is chosen. In the
                            // resize branch it is read inside the lambda instead, each time the
                            // image loads, so a later change to the setting affects only that
                            // branch.
                            if (General.PhotoStamp)
                            {
                                imgPhoto.Source = ImageSource.FromStream(() =>
                                {
                                    return StampImageStream(objPhotoFile.GetStream());
                                });
                            }
                            else
                            {
                                imgPhoto.Source = ImageSource.FromStream(() =>
                                {
                                    return objPhotoFile.GetStream();
                                });
                            }
                        }
                        else
                        {
                            imgPhoto.Source = ImageSource.FromStream(() =>
                            {
                                return ResizeImageStream(objPhotoFile.GetStream(), dblImageWidth, General.PhotoStamp);
                            });
                        }
                        // ImageSource.FromStream only stores the delegate, so both collections run
                        // before any photo stream is opened.
                        System.GC.Collect();
                    }
                }
                else
                {
                    // Reached only when both permissions are granted but the camera or photo
                    // capture is unavailable.
                    Alert("The Camera is Currently NOT Accessible.");
                }
            }

            return strAppPath;
        }

        /// <summary>
        /// Returns the picked photo's path, or "" when the gallery is unavailable or the user
        /// cancels. No permission check is made here, and picked photos are never stamped.
        /// </summary>
        public static async Task<string> CrossMedia_SelectPhoto(ImageEx imgPhoto, float dblImageWidth=0)
        {
            string strAppPath = "";

            if (CrossMedia_IsSelectPhotoAvailable())
            {
                await CrossMedia.Current.Initialize();

                // Picked photos are requested at full size and quality 100, rather than the
                // General size and quality used for captured photos.
                objMediaFile = await CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
                {
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.Full,
                    CompressionQuality = 100
                });

                if (objMediaFile != null)
                {
                    strAppPath = objMediaFile.Path;
                    MediaFile objPhotoFile = objMediaFile;

                    System.GC.Collect();
                    // Same width rule as capture: 0 shows the picked file as it is. Any other
                    // width goes through ResizeImageStream with stamping forced off.
                    if (dblImageWidth == 0)
                    {
                        imgPhoto.Source = ImageSource.FromStream(() =>
                        {
                            return objPhotoFile.GetStream();
                        });
                    }
                    else
                    {
                        imgPhoto.Source = ImageSource.FromStream(() =>
                        {
                            return ResizeImageStream(objPhotoFile.GetStream(), dblImageWidth, false);
                        });
                    }
                    System.GC.Collect();
                }
            }
            else
            {
                Alert("The Photo Gallery is Currently NOT Accessible.");
            }
            return strAppPath;
        }


        /// <summary>
        /// async void, so the caller cannot await it. The result appears only as entFileName.Text,
        /// which is set to the in-app copy's path before the copy runs.
        /// </summary>
        public static async void CrossMedia_TakeVideo(EntryEx entFileName)
        {
            // Privacy Settings -----------------------------------
            var objCameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
            // Permission handling matches CrossMedia_TakePhoto: both statuses are checked, one
            // combined request is made if either is missing, and at most one alert follows, camera
            // first.
            var objStorageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);

            if ((objCameraStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted) || (objStorageStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted))
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Camera, Permission.Storage });
                objCameraStatus = results[Permission.Camera];
                objStorageStatus = results[Permission.Storage];
            }

            if (objCameraStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                Alert("You have been DENIED <Camera> Permission.  Please go to <Settings\\Applications\\Application Manager\\PrivoVo\\Permissions> and then switch ON the <Camera> Permission.");
            }
            else if (objStorageStatus != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                Alert("You have been DENIED <Storage> Permission.  Please go to <Settings\\Applications\\Application Manager\\PrivoVo\\Permissions> and then switch ON the <Storage> Permission.");
            }
            else
            {
                if (CrossMedia_IsTakeVideoAvailable())
                {
                    FolderCreateMovies();
                    await CrossMedia.Current.Initialize();

                    // Video always prefers the front camera, unlike photos, which choose per
                    // platform. It records at high quality, the recording is not saved to the
                    // album, and the file is written under the plugin directory.
                    var videoFile = await CrossMedia.Current.TakeVideoAsync(new Plugin.Media.Abstractions.StoreVideoOptions
                    {
                        DefaultCamera = Plugin.Media.Abstractions.CameraDevice.Front,
                        Directory = "PrivoVoX",
                        Quality = Plugin.Media.Abstractions.VideoQuality.High,
                        DesiredLength = new TimeSpan(0, 1, 0), // Duration of 1 Minute
                        SaveToAlbum = false
                    });

                    if (videoFile != null)
                    {
                        string strAppPath = videoFile.Path;
                        // ChangeMediaFilename strips "_N" counters. For example, plugin files
                        // named "clip.mp4" and "clip_1.mp4" both map to the same movies-folder
                        // path, so the second copy targets the file written by the first.
                        string strFilename = ChangeMediaFilename(MediaType.Movie, strAppPath);
                        entFileName.Text = strFilename;
                        FileCopy(strAppPath, strFilename);
                    }
                }
                else
                {
                    Alert("The Video Camera is Currently NOT Accessible.");
                }
            }
        }

        /// <summary>
        /// Like CrossMedia_TakeVideo but without permission checks. The picked video is copied
        /// under the normalised movie path.
        /// </summary>
        public static async void CrossMedia_SelectVideo(EntryEx entFileName)
        {
            if (CrossMedia_IsSelectVideoAvailable())
            {

                await CrossMedia.Current.Initialize();

                // PickVideoAsync returns null on cancel, and then nothing changes. Unlike
                // CrossMedia_TakeVideo, FolderCreateMovies is not called before the copy.
                var videoFile = await CrossMedia.Current.PickVideoAsync();

                if (videoFile != null)
                {
                    string strFilename = ChangeMediaFilename(MediaType.Movie, videoFile.Path);
                    entFileName.Text = strFilename;
                    FileCopy(videoFile.Path, strFilename);
                }
            }
            else
            {
                Alert("The Video Gallery is Currently NOT Accessible.");
            }
        }

        /// <summary>
        /// Builds the in-app destination path for a captured or picked media file. The caller still
        /// has to copy the file there.
        /// </summary>
        public static string ChangeMediaFilename(MediaType intMediaType, string strOldFilename)
        {
            // Only Movie gets ".mp4". Photo and Undefined both get ".jpg", and that extension is
            // what the counter-stripping loop below matches.
            string strUniqueFileExtension;
            if (intMediaType == MediaType.Movie)
            {
                strUniqueFileExtension = ".mp4";
            }
            else
            {
                strUniqueFileExtension = ".jpg";
            };

            // The new path is the matching media folder, then "/", then the file name taken from
            // the old path. Both folder and name come from the platform IFileSystem.
            string strFilename;
            if (intMediaType == MediaType.Movie)
            {
                strFilename = UserInterface.GetFolderPathMovies() + @"/" + UserInterface.GetFileName(strOldFilename);

            }
            else
            {
                strFilename = UserInterface.GetFolderPathImages() + @"/" + UserInterface.GetFileName(strOldFilename);
            }

            string strDuplicateSuffix;
            // Strips a trailing "_N" copy counter for N from 100 down to 1, so "clip_3.mp4"
            // becomes "clip.mp4". Replace acts on every match anywhere in the path, and a counter
            // above 100 such as "_101.mp4" stays as it is.
            for (int intCnt = 100; intCnt >= 1; intCnt--)
            {
                // Builds the counter suffix for the current count, for example "_3.mp4" for a
                // movie. Counting down collapses stacked counters in descending order:
                // "clip_1_2.mp4" becomes "clip_1.mp4" at 2 and then "clip.mp4" at 1, while
                // "clip_2_1.mp4" ends as "clip_2.mp4".
                strDuplicateSuffix = "_" + intCnt.ToString() + strUniqueFileExtension;
                strFilename = strFilename.Replace(strDuplicateSuffix, strUniqueFileExtension);
            };

            return strFilename;
        }
        // ------------------------------------------------------------------------------------------

        // Text to Speak ----------------------------------------------------------------------------
        public static void Speek(string strText)
        {
            // Does nothing when General.EnableSpeech is off. Speek_Finish below is always called.
            if (General.EnableSpeech)
            {
                DependencyService.Get<ITextToSpeech>().Speak(strText);
            }
        }

        /// <summary>
        /// Calls the platform Finish whether or not EnableSpeech is on. The alert helpers call it
        /// after each dialog closes.
        /// </summary>
        public static void Speek_Finish()
        {
            DependencyService.Get<ITextToSpeech>().Finish();
        }
        // ------------------------------------------------------------------------------------------


        // Speech to Text ---------------------------------------------------------------------------
        public static bool HasMicrophone()
        {
            // CreateButtonVoiceRecorder asks this once, when it builds a recorder button, and uses
            // the answer to set IsEnabled.
            return DependencyService.Get<ISpeechToText>().HasMicrophone();
        }

        public static bool HasBluetoothHeadset()
        {
            return DependencyService.Get<ISpeechToText>().HasBluetoothHeadset();
        }

        /// <summary>
        /// Awaits the platform recogniser and returns its text unchanged. VoiceRecorder_BuildText
        /// can then append that text to existing input.
        /// </summary>
        public static async Task<string> VoiceRecorder_Start()
        {
            return await DependencyService.Get<ISpeechToText>().SpeechToTextAsync();
        }

        public static void VoiceRecorder_Finish()
        {
            DependencyService.Get<ISpeechToText>().Finish();
        }

        /// <summary>
        /// Appends one dictated phrase to existing text and fixes the spacing, capital and end
        /// mark. For example, "Roof leaks." plus "what is that" gives "Roof leaks.  What is that?".
        /// A null strText or strSpeech throws on the Length check.
        /// </summary>
        public static string VoiceRecorder_BuildText(string strText, string strSpeech)
        {
            string strLastChar;
            string strWord4 = "";
            string strWord5 = "";
            string strWord6 = "";

            // Empty existing text takes the capitalised phrase with no leading space. After ".",
            // "?" or "!" the phrase is capitalised and preceded by two spaces; otherwise it is
            // joined with one space, as spoken.
            if (strText.Length >= 1)
            {
                // General.Right(strText, 1) gives the last character, and a trailing space counts.
                // For example, "Roof leaks. " ends in a space, so it gets one more space and the
                // phrase is added without being capitalised.
                strLastChar = General.Right(strText, 1);
                if ((strLastChar == ".") || (strLastChar == "?") || (strLastChar == "!"))
                {
                    strText = strText + "  ";  // Two Spaces after Full-Stop
                    strText = strText + General.Capitalise(strSpeech);
                }
                else
                {
                    strText = strText + " ";  // Space
                    strText = strText + strSpeech;
                }
            }
            else
            {
                strText = strText + General.Capitalise(strSpeech);
            }

            // Postfix TERMINATOR -------------------------------------
            // Note, Dictation automatically capitalises the first letter of each new sentance.
            if (strSpeech.Length >= 1)
            {
                // The end mark depends only on strSpeech. An empty phrase therefore adds no mark
                // and leaves strText ending with the space or spaces added above.
                strLastChar = General.Right(strSpeech, 1);
                // A phrase that already ends in ".", "?", "!" or "," is left alone, so a pause
                // comma is never followed by a full stop.
                if ((strLastChar != ".") && (strLastChar != "?") && (strLastChar != "!") && (strLastChar != ","))
                {
                    // The prefixes keep their trailing space so that "whatever" or "however" is
                    // not taken as a question. A phrase that is just "who" is too short for the
                    // 4-character test and ends with a full stop.
                    if (strSpeech.Length >= 4)
                    {
                        strWord4 = General.Left(strSpeech.ToLower(), 4);
                    }

                    if (strSpeech.Length >= 5)
                    {
                        strWord5 = General.Left(strSpeech.ToLower(), 5);
                    }

                    if (strSpeech.Length >= 6)
                    {
                        strWord6 = General.Left(strSpeech.ToLower(), 6);
                    }

                    // Question Mark?
                    if ((strWord5 == "what ") || (strWord6 == "where ") || (strWord6 == "which ") || (strWord4 == "who ")
                     || (strWord5 == "whom ") || (strWord6 == "whose ") || (strWord4 == "why ") || (strWord4 == "how "))
                    {
                        // Only the opening word is tested, so a question such as "is that right"
                        // still ends with a full stop.
                        strText = strText + "?";  // QUESTION : Final Character = Question Mark
                    }
                    else
                    {
                        strText = strText + ".";  // STATEMENT : Final Character = Full Stop
                    }
                }
            }

            return strText;
        }
        // ------------------------------------------------------------------------------------------

        // Clipboard --------------------------------------------------------------------------------
        public static void SetClipboardText(string strText)
        {
            DependencyService.Get<IClipboard>().SetClipboardText(strText);
        }

        /// <summary>
        /// Clears by writing "" through the platform clipboard.
        /// </summary>
        public static void ClearClipboardText()
        {
            SetClipboardText("");
        }

        public static string GetClipboardText()
        {
            return DependencyService.Get<IClipboard>().GetClipboardText();
        }

        // ------------------------------------------------------------------------------------------
        public static void CloseApp()
        {
            // Speech is finished first, then the platform close is requested.
            Speek_Finish();
            DependencyService.Get<ICloseApp>().closeApp();
        }

        // ------------------------------------------------------------------------------------------
        private static bool FindCurrentPage()
        {
            // Only the module, detail and master pages are considered, in that order. When none is
            // set, objCurrentPage keeps its earlier value but the method returns false, so callers
            // skip the dialog rather than use a stale page.
            bool bFound = true;
            if (objModulePage != null)
            {
                objCurrentPage = objModulePage;
            }
            else if (objDetailPage != null)
            {
                objCurrentPage = objDetailPage;
            }
            else if (objMasterPage != null)
            {
                objCurrentPage = objMasterPage;
            }
            else
            {
                bFound = false;
            }
            return bFound;
        }

        /// <summary>
        /// Fire-and-forget alert: async void, so callers cannot await it and every exception is
        /// swallowed. If no page is set, nothing is shown or spoken.
        /// </summary>
        public static async void Alert(string strTitle, string strMessage, bool bSpeak = true)
        {
            try
            {
                if (FindCurrentPage())
                {
                    if (bSpeak)
                    {
                        // Speech starts before the dialog and is stopped only once the dialog has
                        // been dismissed.
                        Speek(strTitle + "  " + strMessage);
                    }
                    // DisplayAlert is awaited, so Speek_Finish runs only after the user taps OK.
                    // Any speech still playing then stops with the dialog.
                    await objCurrentPage.DisplayAlert(strTitle, strMessage, strAction_OK);
                    Speek_Finish();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as the titled overload, with strAppTitle as the title and only the message spoken.
        /// </summary>
        public static async void Alert(string strMessage, bool bSpeak = true)
        {
            try
            {
                if (FindCurrentPage())
                {
                    if (bSpeak)
                    {
                        Speek(strMessage);
                    }
                    await objCurrentPage.DisplayAlert(strAppTitle, strMessage, strAction_OK);
                    Speek_Finish();
                }
            }
            catch (Exception)
            {
            }
        }

        public static void Alert_WorkInProgress()
        {
            Alert(strAlert_WorkInProgress);
        }

        public static void Alert_InvalidNetworkConnection()
        {
            // Device.OnPlatform picks the iOS, Android or Windows message, in that order.
            Alert(Device.OnPlatform(strAlert_InvalidNetworkConnection_IOS, strAlert_InvalidNetworkConnection_Android, strAlert_InvalidNetworkConnection_WinPhone));
        }

        public static void Alert_InvalidURL()
        {
            Alert(strAlert_InvalidURL);
        }

        public static void Alert_InvalidLogin()
        {
            Alert(strAlert_InvalidLogin);
        }

        public static void Alert_VoiceRecorder_NotRecorded()
        {
            Alert(strAlert_VoiceRecorder_NotRecorded);
        }

        /// <summary>
        /// bSpeak is false so the error text and stack trace are shown but not read aloud.
        /// </summary>
        public static void Alert_ErrorMessage(string strMethodName, string strClassName, string strErrorMessage, string strStackTrace)
        {
            // The message is laid out as a line naming the method and class, a blank line, the
            // error text, another blank line and then the stack trace.
            Alert("The following Error has Occurred in [" + strMethodName
               + " in " + strClassName + "]:-"
               + "\n"
               + "\n"
               + strErrorMessage
               + "\n"
               + "\n"
               + strStackTrace, false);
        }

        /// <summary>
        /// Yes returns true. No, a missing page or any exception all return false, so callers
        /// cannot tell a refusal from a failure.
        /// </summary>
        public static async Task<bool> Alert_Confirm(string strTitle, string strMessage, bool bSpeak = true)
        {
            bool bResult = false;
            try
            {
                if (FindCurrentPage())
                {
                    if (bSpeak)
                    {
                        Speek(strTitle + "  " + strMessage);
                    }
                    // DisplayAlert with two buttons returns true only for the accept button, which
                    // here is strAction_Yes.
                    bResult = await objCurrentPage.DisplayAlert(strTitle, strMessage, strAction_Yes, strAction_No);
                    Speek_Finish();
                }
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Same as the titled overload, with strAppTitle as the title.
        /// </summary>
        public static async Task<bool> Alert_Confirm(string strMessage, bool bSpeak = true)
        {
            bool bResult = false;
            try
            {
                if (FindCurrentPage())
                {
                    if (bSpeak)
                    {
                        Speek(strMessage);
                    }
                    bResult = await objCurrentPage.DisplayAlert(strAppTitle, strMessage, strAction_Yes, strAction_No);
                    Speek_Finish();
                }
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Shows an action sheet and returns the chosen text. It returns strAction_Cancel when no
        /// page is available or the display throws.
        /// </summary>
        public static async Task<string> ActionSheet_Select(string strTitle, params string[] aOptions)
        {
            string strResult = strAction_Cancel;
            try
            {
                // Picking the separator row shows the sheet again, so strAction_Separator can be
                // used as a divider between options and is never returned.
                do
                {
                    if (!FindCurrentPage())
                    {
                        break;
                    }
                    else
                    {
                        // The destruction button is null, so the sheet shows only the options and
                        // Cancel. If FindCurrentPage fails on a repeat pass, the loop breaks and
                        // the method returns whatever was chosen last.
                        strResult = await objCurrentPage.DisplayActionSheet(strTitle, strAction_Cancel, null, aOptions);
                    }
                } while (strResult == strAction_Separator);
            }
            catch (Exception)
            {
                strResult = strAction_Cancel;
            }

            return strResult;
        }
        // ------------------------------------------------------------------------------------------

        // Utility Functions -----------------------------------------------------------------------------
        public static bool IsActionValid(string strAction)
        {
            // strNotRecorded counts as a valid action here. Use IsActionValidNotNR to reject it.
            return ((strAction != strAction_Cancel) && (strAction != strAction_Separator) && IsStringValid(strAction)); 
        }

        /// <summary>
        /// Equivalent to IsStringValid(strAction, true) plus the cancel and separator checks. An
        /// answer left as strNotRecorded fails here but passes IsActionValid.
        /// </summary>
        public static bool IsActionValidNotNR(string strAction)
        {
            return ((strAction != strNotRecorded) && (strAction != strAction_Cancel) && (strAction != strAction_Separator) && IsStringValid(strAction));
        }

        /// <summary>
        /// Null, empty and whitespace-only strings are invalid. strNotRecorded is invalid only when
        /// bNotRecordedIsInvalid is set.
        /// </summary>
        public static bool IsStringValid(string strValue, bool bNotRecordedIsInvalid = false)
        {
            bool bValue;

            // IsNullOrWhiteSpace covers null, "" and strings such as "   ". A freshly created text
            // entry, whose Text is "", is therefore invalid until the user types.
            if (string.IsNullOrWhiteSpace(strValue))
            {
                bValue = false;
            }
            else if (bNotRecordedIsInvalid && (strValue == strNotRecorded))
            {
                bValue = false;
            }
            else
            {
                bValue = true;
            }
            return bValue;
        }

        public static bool IsStringInvalid(string strValue, bool bNotRecordedIsInvalid = false)
        {
            return !IsStringValid(strValue, bNotRecordedIsInvalid);
        }

    }
}
