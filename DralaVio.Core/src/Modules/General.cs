/*
 * Keeps the app's shared constants, its persisted user and project settings, and a set of
 * stateless string and number helpers. Every setting is a static property over Xamarin.Forms
 * App.Current.Properties under the key "SYSTEM_" plus the property name. The getter checks
 * ContainsKey and falls back to a fixed default. The setter stores the value, with booleans and
 * ints written as ToString text, and starts SavePropertiesAsync without waiting for it. The photo
 * getters turn stored display labels back into numbers through the label constants, and every
 * setting reads App.Current, so it can only be used once the application object exists.
 */
using System;
using System.Text.RegularExpressions;
using System.Net.Http;
using Xamarin.Forms;

namespace DralaVio.Core.Modules
{
    /// <summary>
    /// Every field, property and method here is static or const, so the class carries no instance
    /// state and is used as General.Member. All persisted state lives in the shared Properties
    /// dictionary, where any other code using the same key strings sees the same values.
    /// </summary>
    public class General
    {
        public const string strAppTitle = "Lifespan Projects Mobile";
        public const string strUnspecified = "(UNSPECIFIED)";
        public const string strNotRecorded = "(NOT RECORDED)";
        public const string strBlank = "";
        /// <summary>
        /// Sentinel returned by StringToInt when conversion throws, for example for "abc" or an
        /// out-of-range number. An input of "-999" yields the same value, so callers testing for
        /// this constant treat both alike.
        /// </summary>
        public const int intErrorInt = -999;
        /// <summary>
        /// The cast stores the nearest float to -999.99, which is exactly what StringToFloat
        /// returns on failure. Compare results against this constant: promoting the float result to
        /// double gives a value not equal to the double literal -999.99.
        /// </summary>
        public const float dblErrorFloat = (float)-999.99;

        private enum SoftwareVersion : short
        {
            Full = 1,
            HousingProject = 6
        }

        /// <summary>
        /// Values for the SoftwareMode setting; its getter returns the housing-project string when
        /// nothing has been stored yet.
        /// </summary>
        public const string strSoftwareMode_HousingProject = "Housing Project";
        public const string strSoftwareMode_Commercial = "Commercial Building";

        public const string strProjectMode_Prefix = "(√) ";
        /// <summary>
        /// STAGE 1 is what ProjectMode returns before any mode has been saved.
        /// </summary>
        public const string strProjectMode_Phase1 = "STAGE 1";
        public const string strProjectMode_Phase2 = "STAGE 2";
        public const string strProjectMode_Phase3 = "STAGE 3";
        public const string strProjectMode_Phase4 = "STAGE 4";

        private const SoftwareVersion intSoftwareVersion = SoftwareVersion.Full;

        /// <summary>
        /// These labels are both displayed and stored as the AttachmentType value;
        /// strAttachmentType_All is returned when no value is stored.
        /// </summary>
        public const string strAttachmentType_None = "Hide ALL Photos";
        public const string strAttachmentType_All = "Show ALL Photos";
        public const string strAttachmentType_Project_SOR = "Show Building Component Photos";
        public const string strAttachmentType_Project_SOR_PI = "Show Property Information Photos";
        public const string strAttachmentType_Project_WhiteGoods = "Show White Goods Photos";

        /// <summary>
        /// Photos and videos use the same folder name.
        /// </summary>
        public const string strPhotoPath = "LifespanProjectsMobileX";
        public const string strVideoPath = "LifespanProjectsMobileX";

        //Photo Restrictions
        public const int intPhotoSize_Full = 100;
        /// <summary>
        /// Percent values paired one-to-one with the strPhotoSize_* labels below, with Full at 100.
        /// GetPhotoSize returns the one whose label matches the stored PhotoSize, so "Medium Size
        /// (50%)" gives 50.
        /// </summary>
        public const int intPhotoSize_Large = 75;
        public const int intPhotoSize_Medium = 50;
        public const int intPhotoSize_MediumSmall = 38;
        public const int intPhotoSize_Small = 25;
        /// <summary>
        /// Quality percentages paired with the strPhotoQuality_* labels and returned by
        /// GetPhotoQuality; 100 is also its fallback for an unknown label.
        /// </summary>
        public const int intPhotoQuality_100 = 100;
        public const int intPhotoQuality_90 = 90;
        public const int intPhotoQuality_80 = 80;
        public const int intPhotoQuality_70 = 70;
        public const int intPhotoQuality_60 = 60;
        public const int intPhotoQuality_50 = 50;
        /// <summary>
        /// Used in place of the chosen size and quality whenever PhotoRestrictions is true.
        /// GetPhotoSize then returns 25 and GetPhotoQuality returns 100, whatever PhotoSize and
        /// PhotoQuality hold.
        /// </summary>
        public const int intPhotoSize_Restricted = 25;
        public const int intPhotoQuality_Restricted = 100;
        public const int intPhotoSize_Thumbnail = 196;
        public const int intPhotoQuality_Thumbnail = 50;
        /// <summary>
        /// Each thumbnail value equals the first number in the matching strThumbnailSize_* label;
        /// for example, Medium is 160 for "Medium Size (160x120)". GetThumbnailSize returns one of
        /// these.
        /// </summary>
        public const int intThumbnailSize_Huge = 300;
        public const int intThumbnailSize_ExtraLarge = 240;
        public const int intThumbnailSize_Large = 200;
        public const int intThumbnailSize_Medium = 160;
        public const int intThumbnailSize_Small = 120;
        public const int intThumbnailSize_ExtraSmall = 100;
        public const int intThumbnailSize_Tiny = 80;
        //Photo Settings
        public const string strPhotoSize_Full = "Full Size (100%)";
        /// <summary>
        /// Together with strPhotoSize_Full above, these strings are the stored PhotoSize values.
        /// GetPhotoSize compares them with ==, so changing a label's text also changes which
        /// previously saved values are recognised.
        /// </summary>
        public const string strPhotoSize_Large = "Large Size (75%)";
        public const string strPhotoSize_Medium = "Medium Size (50%)";
        public const string strPhotoSize_MediumSmall = "Medium-Small Size (38%)";
        public const string strPhotoSize_Small = "Small Size (25%)";
        public const string strPhotoQuality_100 = "100%";
        public const string strPhotoQuality_90 = "90%";
        public const string strPhotoQuality_80 = "80%";
        public const string strPhotoQuality_70 = "70%";
        public const string strPhotoQuality_60 = "60%";
        public const string strPhotoQuality_50 = "50%";
        /// <summary>
        /// Tiny is both the ThumbnailSize default and the GetThumbnailSize fallback, so an
        /// unrecognised stored label resolves to 80.
        /// </summary>
        public const string strThumbnailSize_Tiny = "Tiny Size (80x60)";
        public const string strThumbnailSize_ExtraSmall = "Extra Small Size (100x75)";
        public const string strThumbnailSize_Small = "Small Size (120x90)";
        public const string strThumbnailSize_Medium = "Medium Size (160x120)";
        public const string strThumbnailSize_Large = "Large Size (200x150)";
        public const string strThumbnailSize_ExtraLarge = "Extra Large Size (240x180)";
        public const string strThumbnailSize_Huge = "Huge Size (300x225)";

        public const bool bTestVersion = false;

        /// <summary>
        /// Permission flag kept under its own key. The getter returns false when the key is absent;
        /// otherwise Convert.ToBoolean parses the stored text, which the setter writes as "True" or
        /// "False". SavePropertiesAsync is not awaited, so the in-memory value changes at once
        /// while the write to storage completes later. The Permission_* properties that follow
        /// repeat this pattern with different keys.
        /// </summary>
        public static bool Permission_Residence_PreEntry
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Residence_PreEntry"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Residence_PreEntry"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Residence_PreEntry"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Stored values are found only by the exact key string. Renaming a key makes the getter
        /// return false for values saved under the old name.
        /// </summary>
        public static bool Permission_Residence_TenantProfile
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Residence_TenantProfile"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Residence_TenantProfile"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Residence_TenantProfile"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Residence_TenantChoicesKB
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Residence_TenantChoicesKB"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Residence_TenantChoicesKB"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Residence_TenantChoicesKB"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Residence_TenantChoicesED
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Residence_TenantChoicesED"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Residence_TenantChoicesED"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Residence_TenantChoicesED"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Residence_WhiteGoods
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Residence_WhiteGoods"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Residence_WhiteGoods"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Residence_WhiteGoods"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Residence_DisabledAdaptations
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Residence_DisabledAdaptations"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Residence_DisabledAdaptations"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Residence_DisabledAdaptations"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Residence_Contractor
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Residence_Contractor"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Residence_Contractor"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Residence_Contractor"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Residence_Staff
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Residence_Staff"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Residence_Staff"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Residence_Staff"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// The permission groups change from here on, but the pattern does not: false when the key
        /// is absent, and a key of SYSTEM_ followed by the property name.
        /// </summary>
        public static bool Permission_Programme_Programme
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Programme_Programme"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Programme_Programme"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Programme_Programme"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Programme_Monitoring
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Programme_Monitoring"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Programme_Monitoring"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Programme_Monitoring"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Programme_EOT
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Programme_EOT"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Programme_EOT"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Programme_EOT"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        public static bool Permission_SOR_PreStart
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_SOR_PreStart"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_SOR_PreStart"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_SOR_PreStart"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_SOR_Survey
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_SOR_Survey"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_SOR_Survey"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_SOR_Survey"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_SOR_Works
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_SOR_Works"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_SOR_Works"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_SOR_Works"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_SOR_Validation
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_SOR_Validation"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_SOR_Validation"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_SOR_Validation"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        public static bool Permission_Quality_Handover
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Quality_Handover"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Quality_Handover"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Quality_Handover"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_Quality_Defects
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_Quality_Defects"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_Quality_Defects"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_Quality_Defects"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        public static bool Permission_HS_Accidents
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_HS_Accidents"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_HS_Accidents"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_HS_Accidents"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool Permission_HS_Audit
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_HS_Audit"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_HS_Audit"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_HS_Audit"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        public static bool Permission_GeneralInformation
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_Permission_GeneralInformation"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_Permission_GeneralInformation"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_Permission_GeneralInformation"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Kept as decimal text and read back with Convert.ToInt32. Before any project is set the
        /// getter returns 0; setting 42 stores "42", which reads back as 42.
        /// </summary>
        public static int ProjectId
        {
            get
            {
                int intValue = 0;
                if (App.Current.Properties.ContainsKey("SYSTEM_ProjectId"))
                    intValue = Convert.ToInt32(App.Current.Properties["SYSTEM_ProjectId"]);
                return intValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ProjectId"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// String settings store the assigned value itself and read it back through
        /// Convert.ToString, which turns a null object into an empty string. So after null is
        /// assigned, the getter returns the same empty string it gives when the key is absent.
        /// </summary>
        public static string ProjectGroup
        {
            get
            {
                string strValue = "";
                if (App.Current.Properties.ContainsKey("SYSTEM_ProjectGroup"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_ProjectGroup"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ProjectGroup"] = value;
                App.Current.SavePropertiesAsync();
            }
        }
        public static string ProjectName
        {
            get
            {
                string strValue = "";
                if (App.Current.Properties.ContainsKey("SYSTEM_ProjectName"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_ProjectName"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ProjectName"] = value;
                App.Current.SavePropertiesAsync();
            }
        }

        public static string ContractorName
        {
            get
            {
                string strValue = "";
                if (App.Current.Properties.ContainsKey("SYSTEM_ContractorName"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_ContractorName"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ContractorName"] = value;
                App.Current.SavePropertiesAsync();
            }
        }
        public static string ContractorTelephone
        {
            get
            {
                string strValue = "";
                if (App.Current.Properties.ContainsKey("SYSTEM_ContractorTelephone"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_ContractorTelephone"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ContractorTelephone"] = value;
                App.Current.SavePropertiesAsync();
            }
        }
        public static string ContractorEmail
        {
            get
            {
                string strValue = "";
                if (App.Current.Properties.ContainsKey("SYSTEM_ContractorEmail"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_ContractorEmail"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ContractorEmail"] = value;
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Unlike the other string settings, this one defaults to strProjectMode_Phase1, so it
        /// reads STAGE 1 rather than an empty string when no mode has been saved.
        /// </summary>
        public static string ProjectMode
        {
            get
            {
                string strValue = strProjectMode_Phase1;
                if (App.Current.Properties.ContainsKey("SYSTEM_ProjectMode"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_ProjectMode"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ProjectMode"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        public static string SurveyorName
        {
            get
            {
                string strValue = "";
                if (App.Current.Properties.ContainsKey("SYSTEM_SurveyorName"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_SurveyorName"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_SurveyorName"] = value;
                App.Current.SavePropertiesAsync();
            }
        }
        public static string OrganisationName
        {
            get
            {
                string strValue = "";
                if (App.Current.Properties.ContainsKey("SYSTEM_OrganisationName"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_OrganisationName"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_OrganisationName"] = value;
                App.Current.SavePropertiesAsync();
            }
        }
        public static string OrganisationSurveyorName
        {
            get
            {
                string strValue = "";
                if (App.Current.Properties.ContainsKey("SYSTEM_OrganisationSurveyorName"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_OrganisationSurveyorName"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_OrganisationSurveyorName"] = value;
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// The speech, recorder and headset switches all default to off.
        /// </summary>
        public static bool EnableSpeech
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_EnableSpeech"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_EnableSpeech"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_EnableSpeech"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool EnableVoiceRecorder
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_EnableVoiceRecorder"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_EnableVoiceRecorder"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_EnableVoiceRecorder"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool EnableBluetoothHeadset
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_EnableBluetoothHeadset"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_EnableBluetoothHeadset"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_EnableBluetoothHeadset"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// The only boolean setting here that defaults to true. Until false is saved under its key,
        /// the getter reports true.
        /// </summary>
        public static bool ShowQuickStart
        {
            get
            {
                bool bValue = true;
                if (App.Current.Properties.ContainsKey("SYSTEM_ShowQuickStart"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_ShowQuickStart"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ShowQuickStart"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Chapter codes for QuickStartChapter, whose getter returns "ALL" when nothing is stored.
        /// The codes run C01 to C15 with two-digit numbering.
        /// </summary>
        public const string strQuickStartChapterALL = "ALL";
        public const string strQuickStartChapter1 = "C01";
        public const string strQuickStartChapter2 = "C02";
        public const string strQuickStartChapter3 = "C03";
        public const string strQuickStartChapter4 = "C04";
        public const string strQuickStartChapter5 = "C05";
        public const string strQuickStartChapter6 = "C06";
        public const string strQuickStartChapter7 = "C07";
        public const string strQuickStartChapter8 = "C08";
        public const string strQuickStartChapter9 = "C09";
        public const string strQuickStartChapter10 = "C10";
        public const string strQuickStartChapter11 = "C11";
        public const string strQuickStartChapter12 = "C12";
        public const string strQuickStartChapter13 = "C13";
        public const string strQuickStartChapter14 = "C14";
        public const string strQuickStartChapter15 = "C15";
        public static string QuickStartChapter
        {
            get
            {
                string strValue = strQuickStartChapterALL;
                if (App.Current.Properties.ContainsKey("SYSTEM_QuickStartChapter"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_QuickStartChapter"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_QuickStartChapter"] = value;
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// The address-list flags below are persisted like every other setting. A value set here
        /// survives into later runs until it is assigned again, and each assignment triggers
        /// another save.
        /// </summary>
        public static bool AddressListRefresh
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_AddressListRefresh"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_AddressListRefresh"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_AddressListRefresh"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool AddressListRefresh_SelectedItem
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_AddressListRefresh_SelectedItem"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_AddressListRefresh_SelectedItem"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_AddressListRefresh_SelectedItem"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool AddressListSearchUPRN
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_AddressListSearchUPRN"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_AddressListSearchUPRN"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_AddressListSearchUPRN"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        public static bool AddressListShowStats
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_AddressListShowStats"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_AddressListShowStats"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_AddressListShowStats"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool AddressListShowAppointments
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_AddressListShowAppointments"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_AddressListShowAppointments"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_AddressListShowAppointments"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        public static bool AddressListShowSchedule
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_AddressListShowSchedule"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_AddressListShowSchedule"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_AddressListShowSchedule"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        public static bool PhotoListRefresh
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_PhotoListRefresh"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_PhotoListRefresh"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_PhotoListRefresh"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// The setter stores whatever string it is given. The getter substitutes the
        /// housing-project string only when no value exists under the key.
        /// </summary>
        public static string SoftwareMode
        {
            get
            {
                string strValue = strSoftwareMode_HousingProject;
                if (App.Current.Properties.ContainsKey("SYSTEM_SoftwareMode"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_SoftwareMode"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_SoftwareMode"] = value;
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Defaults to showing all photos. As with the other label-valued settings, the stored text
        /// is exactly the string that was assigned.
        /// </summary>
        public static string AttachmentType
        {
            get
            {
                string strValue = strAttachmentType_All;
                if (App.Current.Properties.ContainsKey("SYSTEM_AttachmentType"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_AttachmentType"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_AttachmentType"] = value;
                App.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// When true, GetPhotoSize and GetPhotoQuality ignore PhotoSize and PhotoQuality and return
        /// the restricted constants. GetThumbnailSize does not consult this flag.
        /// </summary>
        public static bool PhotoRestrictions
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_PhotoRestrictions"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_PhotoRestrictions"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_PhotoRestrictions"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Stores a display label such as "Large Size (75%)" rather than a number; GetPhotoSize
        /// converts it. The getter defaults to the full-size label.
        /// </summary>
        public static string PhotoSize
        {
            get
            {
                string strValue = strPhotoSize_Full;
                if (App.Current.Properties.ContainsKey("SYSTEM_PhotoSize"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_PhotoSize"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_PhotoSize"] = value;
                App.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Stores a label such as "80%", which GetPhotoQuality turns into 80.
        /// </summary>
        public static string PhotoQuality
        {
            get
            {
                string strValue = strPhotoQuality_100;
                if (App.Current.Properties.ContainsKey("SYSTEM_PhotoQuality"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_PhotoQuality"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_PhotoQuality"] = value;
                App.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Stores a thumbnail label; the getter defaults to the tiny label, which GetThumbnailSize
        /// maps to 80.
        /// </summary>
        public static string ThumbnailSize
        {
            get
            {
                string strValue = strThumbnailSize_Tiny;
                if (App.Current.Properties.ContainsKey("SYSTEM_ThumbnailSize"))
                    strValue = Convert.ToString(App.Current.Properties["SYSTEM_ThumbnailSize"]);
                return strValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_ThumbnailSize"] = value;
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool PhotoStamp
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_PhotoStamp"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_PhotoStamp"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_PhotoStamp"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        public static bool PhotoAlbum
        {
            get
            {
                bool bValue = false;
                if (App.Current.Properties.ContainsKey("SYSTEM_PhotoAlbum"))
                    bValue = Convert.ToBoolean(App.Current.Properties["SYSTEM_PhotoAlbum"]);
                return bValue;
            }
            set
            {
                App.Current.Properties["SYSTEM_PhotoAlbum"] = value.ToString();
                App.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Computed, not stored: reads PhotoRestrictions first, then maps the PhotoSize label to a
        /// percent. With restrictions off and PhotoSize "Small Size (25%)", the result is 25. With
        /// restrictions on, it is 25 whatever the label. With restrictions off and an unrecognised
        /// label, it is 100.
        /// </summary>
        public static int GetPhotoSize
        {
            get
            {
                if (PhotoRestrictions == true)
                {
                    return intPhotoSize_Restricted;
                }
                else
                {
                    string strValue = PhotoSize;
                    // Comparisons are exact and case-sensitive, so "full size (100%)" falls
                    // through to the final else and still returns the full-size value.
                    if (strValue == strPhotoSize_Full) { return intPhotoSize_Full; }
                    else if (strValue == strPhotoSize_Large) { return intPhotoSize_Large; }
                    else if (strValue == strPhotoSize_Medium) { return intPhotoSize_Medium; }
                    else if (strValue == strPhotoSize_MediumSmall) { return intPhotoSize_MediumSmall; }
                    else if (strValue == strPhotoSize_Small) { return intPhotoSize_Small; }
                    else { return intPhotoSize_Full; }
                }
            }
        }
        /// <summary>
        /// Same shape as GetPhotoSize. Restrictions give 100; otherwise the PhotoQuality label is
        /// matched, so "70%" returns 70, and any label not in the list returns 100.
        /// </summary>
        public static int GetPhotoQuality
        {
            get
            {
                if (PhotoRestrictions == true)
                {
                    return intPhotoQuality_Restricted;
                }
                else
                {
                    string strValue = PhotoQuality;
                    if (strValue == strPhotoQuality_100) { return intPhotoQuality_100; }
                    else if (strValue == strPhotoQuality_90) { return intPhotoQuality_90; }
                    else if (strValue == strPhotoQuality_80) { return intPhotoQuality_80; }
                    else if (strValue == strPhotoQuality_70) { return intPhotoQuality_70; }
                    else if (strValue == strPhotoQuality_60) { return intPhotoQuality_60; }
                    else if (strValue == strPhotoQuality_50) { return intPhotoQuality_50; }
                    else { return intPhotoQuality_100; }
                }
            }
        }
        /// <summary>
        /// Maps the ThumbnailSize label to the first number it contains, so "Large Size (200x150)"
        /// returns 200. Any unmatched text returns 80, the same as Tiny.
        /// </summary>
        public static int GetThumbnailSize
        {
            get
            {
                string strValue = ThumbnailSize;
                if (strValue == strThumbnailSize_Huge) { return intThumbnailSize_Huge; }
                else if (strValue == strThumbnailSize_ExtraLarge) { return intThumbnailSize_ExtraLarge; }
                else if (strValue == strThumbnailSize_Large) { return intThumbnailSize_Large; }
                else if (strValue == strThumbnailSize_Medium) { return intThumbnailSize_Medium; }
                else if (strValue == strThumbnailSize_Small) { return intThumbnailSize_Small; }
                else if (strValue == strThumbnailSize_ExtraSmall) { return intThumbnailSize_ExtraSmall; }
                else if (strValue == strThumbnailSize_Tiny) { return intThumbnailSize_Tiny; }
                else { return intThumbnailSize_Tiny; }
            }
        }

        /// <summary>
        /// Returns at most the first intNumCharacters characters. Null, empty or whitespace-only
        /// input gives an empty string, so Left("   ", 2) returns "" and not two spaces.
        /// Left("Hello", 3) returns "Hel", and a count at or above the length returns the whole
        /// string. A negative count with non-blank text reaches Substring and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string Left(string strValue, int intNumCharacters)
        {
            if (String.IsNullOrWhiteSpace(strValue))
            {
                return "";
            }
            else
            {
                if (strValue.Length <= intNumCharacters)
                {
                    return strValue; /* no reason chopping it off! */
                }
                else
                {
                    return strValue.Substring(0, intNumCharacters);
                }
            }
        }
        /// <summary>
        /// Returns the last intNumCharacters characters: Right("Hello", 3) takes Substring(5 - 3,
        /// 3), giving "llo". Unlike Left, it returns null for null input and passes whitespace
        /// through unchanged. A negative count with non-null text throws from Substring.
        /// </summary>
        public static string Right(string strValue, int intNumCharacters)
        {
            if (strValue == null || strValue.Length <= intNumCharacters)
            {
                return strValue;
            }
            return strValue.Substring((strValue.Length) - intNumCharacters, intNumCharacters);
        }
        /// <summary>
        /// Yields the exact words that YesNoToBoolean recognises, so passing the output of
        /// BooleanToYesNo to YesNoToBoolean returns the original value.
        /// </summary>
        public static string BooleanToYesNo(bool bValue)
        {
            if (bValue)
            {
                return "Yes";
            }
            else
            {
                return "No";
            }
        }
        /// <summary>
        /// Only text equal to "yes" after lowercasing counts as true. So "YES" and "Yes" give true,
        /// while "y", "true" or " yes" with a leading space give false. Null input throws
        /// NullReferenceException from ToLower.
        /// </summary>
        public static bool YesNoToBoolean(string strValue)
        {
            if (strValue.ToLower() == "yes")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static string BooleanToCompliant(bool bValue)
        {
            if (bValue)
            {
                return "Compliant";
            }
            else
            {
                return "Non-Compliant";
            }
        }
        public static int BooleanToInt(bool bValue)
        {
            if (bValue == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Parses with Convert.ToInt32, which uses the current culture and accepts surrounding
        /// whitespace and a leading sign. Empty or null input becomes "0" and returns 0. Text such
        /// as "12.5" or "abc" throws FormatException, and "3000000000" throws OverflowException;
        /// both are caught and turned into intErrorInt (-999).
        /// </summary>
        public static int StringToInt(string strValue)
        {
            // Whitespace-only text is not replaced here, so Convert.ToInt32 fails on it and the
            // result is -999.
            if (strValue == "" || strValue == null)
            {
                strValue = "0";
            }

            try
            {
                return Convert.ToInt32(strValue);
            }
            catch (Exception)
            {
                return intErrorInt;
            }
        }
        public static float StringToFloat(string strValue)
        {
            if (strValue == "" || strValue == null)
            {
                strValue = "0";
            }

            try
            {
                return (float)Convert.ToDouble(strValue);
            }
            catch (Exception)
            {
                return dblErrorFloat;
            }
        }
        /// <summary>
        /// Builds a single-quoted SQL string literal: sqlText("it's") doubles the embedded quote
        /// and returns 'it''s', and null becomes ''.
        /// </summary>
        public static string sqlText(string strValue)
        {
            return "\'" + sqlRemoveInvalid(strValue) + "\'";
        }
        /// <summary>
        /// Doubles each single quote, which is how SQL writes a quote inside a literal; no other
        /// character is changed.
        /// </summary>
        public static string sqlRemoveInvalid(string strValue)
        {
            // Null is replaced first so that Replace is never called on null.
            strValue = strValue ?? String.Empty;
            return strValue.Replace("\'", "\'\'");
        }
        /// <summary>
        /// Rounds to the nearest value, not upward: RoundUp(1.234) is 1.23. Only exact midpoints go
        /// away from zero, so RoundUp(2.5, 0) is 3 and RoundUp(-2.5, 0) is -3, where Math.Round's
        /// default banker's rounding would give 2 and -2.
        /// </summary>
        public static double RoundUp(double dblValue, int intDecimals = 2)
        {
            return Math.Round(dblValue, intDecimals, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Joins the address parts with ", ", skipping any of the second to fifth arguments that
        /// are null, empty or whitespace. FormatAddress("A", "", "C", null, "P") returns "A, C, P".
        /// The first part is always used as given, so a null first part with "B" second gives ",
        /// B", and a whitespace first part keeps its spaces.
        /// </summary>
        public static string FormatAddress(string strAddress1, string strAddress2, string strAddress3, string strAddress4, string strPostcode)
        {
            string strAddress = strAddress1;
            if (!String.IsNullOrWhiteSpace(strAddress2)) { strAddress += ", " + strAddress2; }
            if (!String.IsNullOrWhiteSpace(strAddress3)) { strAddress += ", " + strAddress3; }
            if (!String.IsNullOrWhiteSpace(strAddress4)) { strAddress += ", " + strAddress4; }
            if (!String.IsNullOrWhiteSpace(strPostcode)) { strAddress += ", " + strPostcode; }
            return strAddress;
        }
        /// <summary>
        /// Prepares text for speech by removing list numbering and some symbol and bracket
        /// characters, then trimming. Every occurrence of "N. " for N from 1 to 50 is removed
        /// wherever it appears, not only at line starts, so "Step 3. Done" becomes "Step Done".
        /// Null input throws from Replace.
        /// </summary>
        public static string SpeechFriendlyText(string strText)
        {
            string strFlag;
            // Counting down matters. For "12. Check", the whole "12. " is removed when i is 12,
            // whereas counting up would first remove "2. " at i = 2 and leave "1Check".
            for (int i = 50; i >= 1; i--)
            {
                strFlag = i.ToString() + ". ";
                strText = strText.Replace(strFlag, "");
            }
            // Removal leaves no space behind, so "a/b" becomes "ab" and "(note)" becomes "note".
            strText = strText.Replace("*", "");
            strText = strText.Replace("/", "");
            strText = strText.Replace("(", "");
            strText = strText.Replace(")", "");
            strText = strText.Replace("[", "");
            strText = strText.Replace("]", "");
            // Trim runs last so that whitespace exposed at either end by the removals is dropped
            // too.
            strText = strText.Trim();
            return strText;
        }
        /// <summary>
        /// Turns display text into a file-name-style string: "Site: Unit 1, Block A" becomes
        /// "Site-_Unit_1_Block_A". Null input throws from Replace.
        /// </summary>
        public static string FilenameFriendlyText(string strText)
        {
            // Must run before the plain space replacement; otherwise "A - B" would become "A_-_B"
            // instead of "A_B".
            strText = strText.Replace(" - ", "_");
            strText = strText.Replace(" ", "_");
            strText = strText.Replace(":", "-");
            strText = strText.Replace(",", "");
            strText = strText.Replace("\'", "");
            return strText;
        }
        /// <summary>
        /// Lowercases the whole string, then uppercases only the first character, so "hELLO wORLD"
        /// becomes "Hello world". Null and empty strings are returned unchanged, and both case
        /// changes use the current culture.
        /// </summary>
        public static string Capitalise(string strText)
        {
            if (String.IsNullOrEmpty(strText))
            {
                return strText;
            }
            strText = strText.ToLower();
            char[] a = strText.ToCharArray();
            // Indexing [0] cannot fail here because null and empty input have already returned.
            a[0] = char.ToUpper(a[0]);
            strText = new string(a);
            return strText;
        }
        /// <summary>
        /// Converts an HTML fragment to plain text through a fixed sequence of regex passes. It
        /// flattens whitespace, drops head, script and style blocks, turns layout tags into tabs
        /// and carriage returns, strips all other tags, decodes a short list of entities, then
        /// shortens runs of breaks and tabs. Line breaks in the output are "\r" characters only.
        /// Any exception, including one from a null source, is caught and yields an empty string.
        /// </summary>
        public static string HtmlToText(string source)
        {
            try
            {

                // Source newlines become spaces and tabs are dropped first. So every tab and "\r"
                // in the result comes from the tag replacements below, not from the original
                // formatting.
                string result; result = source.Replace("\r", " "); result = result.Replace("\n", " "); result = result.Replace("\t", string.Empty);

                // Runs of spaces collapse to one, so "a   b" becomes "a b".
                result = System.Text.RegularExpressions.Regex.Replace(result, @"( )+", " ");
                // remove unecessary tags 
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*head([^>])*>", "<head>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Opening head tags with any attributes, and closing head tags with extra spaces,
                // are first rewritten to bare <head> and </head>. The removal pattern below then
                // has to match only one form.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"(<( )*(/)( )*head( )*>)", "</head>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // '.' does not match newlines without Singleline, but all newlines were turned
                // into spaces above, so this match can span what were separate lines. The '.*' is
                // greedy, so the match runs from the first <head> to the last </head>.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"(<head>).*(</head>)", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // Script blocks are normalised and removed the same way, including their code
                // text, with the same greedy first-to-last match.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*script([^>])*>", "<script>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"(<( )*(/)( )*script( )*>)", "</script>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"(<script>).*(</script>)", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // Style blocks follow the same three steps.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*style([^>])*>", "<style>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"(<( )*(/)( )*style( )*>)", "</style>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"(<style>).*(</style>)", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // insert tabs in spaces of <td> tags 
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*td([^>])*>", "\t", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // insert line breaks in places of <BR> and <LI> tags 
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*br( )*>", "\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Only bare <br> and <li> tags, with optional spaces, match here. Forms with
                // attributes or a slash are left for the catch-all tag removal below and so
                // produce no break.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*li( )*>", "\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // insert line paragraphs (double line breaks) in place if <P>, <DIV> and <TR> tags 
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*div([^>])*>", "\r\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Opening div, tr and p tags each become a blank line ("\r\r"). Their closing tags
                // start with "/", so only the catch-all removes them.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*tr([^>])*>", "\r\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<( )*p([^>])*>", "\r\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Remove remaining tags
                result = System.Text.RegularExpressions.Regex.Replace(result, @"<[^>]*>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // replace special characters:
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&nbsp;", " ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // A bullet becomes " * " with surrounding spaces, so list items stay separated in
                // the text.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&bull;", " * ", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&lsaquo;", "<", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&rsaquo;", ">", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&trade;", "(tm)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&frasl;", "/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Entities are decoded only after all tags have been removed. So the "<" and ">"
                // produced from &lt; and &gt; survive as text instead of being stripped as tag
                // delimiters.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&lt;", "<", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&gt;", ">", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&copy;", "(c)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // After these, the next pass removes any remaining '&' sequence with 2 to 6
                // characters before ';'. So "&amp;" and "&#39;" disappear entirely rather than
                // becoming "&" and an apostrophe.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&reg;", "(r)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Remove all others.
                result = System.Text.RegularExpressions.Regex.Replace(result, @"&(.{2,6});", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // Format text
                // make line breaking consistent 
                result = result.Replace("\n", "\r");
                // Remove extra line breaks and tabs: 
                // replace over 2 breaks with 2 and over 4 tabs with 4. 
                // Prepare first to remove any whitespaces in between 
                // the escaped characters and remove redundant tabs in between line breaks 
                result = System.Text.RegularExpressions.Regex.Replace(result, "(\r)( )+(\r)", "\r\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Together with the pass above and the two below, this deletes spaces caught
                // between breaks and tabs; for example, "\t  \t" becomes "\t\t". Later passes then
                // see these characters as adjacent runs.
                result = System.Text.RegularExpressions.Regex.Replace(result, "(\t)( )+(\t)", "\t\t", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "(\t)( )+(\r)", "\t\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                result = System.Text.RegularExpressions.Regex.Replace(result, "(\r)( )+(\t)", "\r\t", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Remove redundant tabs 
                result = System.Text.RegularExpressions.Regex.Replace(result, "(\r)(\t)+(\r)", "\r\r", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Remove multiple tabs following a line break with just one tab 
                result = System.Text.RegularExpressions.Regex.Replace(result, "(\r)(\t)+", "\r\t", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // Initial replacement target string for line breaks 
                string breaks = "\r\r\r";
                // Initial replacement target string for tabs 
                string tabs = "\t\t\t\t\t"; for (int index = 0; index < result.Length; index++)
                {
                    // Each pass shortens runs of the current target length, then lengthens both
                    // targets by one. For five "\r" in a row, the first pass replaces "\r\r\r"
                    // with "\r\r" and leaves four; the second replaces "\r\r\r\r" and leaves two.
                    // Tabs are handled the same way, starting from a target of five. The loop
                    // condition re-reads result.Length on every pass, so the bound shrinks as the
                    // text does.
                    result = result.Replace(breaks, "\r\r");
                    result = result.Replace(tabs, "\t\t\t\t");
                    breaks = breaks + "\r";
                    tabs = tabs + "\t";

                }

                return result;
            }
            catch (Exception)
            {
                // Because failure returns an empty string, callers cannot tell a failed conversion
                // from HTML that contained no text.
                return "";
            }
        }
        /// <summary>
        /// Removes pound signs and commas only: "£1,234.50" becomes "1234.50", which StringToFloat
        /// can then parse under a culture using '.' as the decimal point. Other currency symbols
        /// and spaces stay in place, and null input throws from Replace.
        /// </summary>
        public static string RemoveCurrencyFormatting(string strValue)
        {
            strValue = strValue.Replace("£", "");
            strValue = strValue.Replace(",", "");
            return strValue;
        }
    }
}
