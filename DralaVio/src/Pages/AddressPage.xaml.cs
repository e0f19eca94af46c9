/*
 * Edits one property's address and survey details on a Xamarin.Forms page whose whole layout is
 * built in code. The constructor builds an address grid, a survey grid and a footer. GetData then
 * loads the address from the Core.Address module and the survey fields from the property attribute
 * and property location tables, and ShowData copies them into the controls. On Save, SetData
 * copies the controls back and ValidateData highlights missing mandatory fields. Only a valid form
 * is saved through the module and the attribute and location helpers, after which the page pops.
 * The consultant and surveyor names are also kept in application properties as defaults for later
 * visits.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.Access;
using DralaVio.Access.Entities;

namespace DralaVio.Pages
{
    public partial class AddressPage : ContentPage
    {
        public const string strClassName = "AddressPage.xaml.cs";

        #region -----[ Variables ]-----
        /// <summary>
        /// Layout sizes. dblWidthLabel sets the first column of both data grids and dblWidthPicker
        /// sets the survey type button; the entries pass their widths as literals.
        /// </summary>
        private const double dblWidthLabel = 225;
        private const double dblWidthPicker = 500;
        private const double dblWidthEntry = 500;
        private const double dblWidthEntry_UPRN = 250;                                
        private const double dblWidthEntry_Postcode = 250;                                        
        private const double dblHeightEntry = 150;

        /// <summary>
        /// Working copy of the survey fields. GetData fills it from the attribute and location
        /// tables, ShowData pushes it into the controls, and SetData pulls the edited values back
        /// before SaveData writes them.
        /// </summary>
        private struct SurveyDetails
        {
            /// <summary>
            /// Used only for display in the date picker; the value that gets saved is the string
            /// form in strSurveyDate.
            /// </summary>
            public DateTime objSurveyDate;
            /// <summary>
            /// Filled only by SetData, as dd/MM/yyyy text, and this is the value
            /// SavePropertyAttribute stores under "Survey Date".
            /// </summary>
            public string strSurveyDate;
            /// <summary>
            /// Id of the existing property-location row for the survey type, or 0 when there is
            /// none. SavePropertyLocation uses it to choose between updating that row and inserting
            /// a new one.
            /// </summary>
            public int intSurveyType_PropertyLocationId;
            /// <summary>
            /// Holds the location name or the placeholder "(NOT RECORDED)", which both the button
            /// and the save helpers treat as "no value".
            /// </summary>
            public string strSurveyType;
            public string strConsultantName;
            public string strSurveyorName;
            public string strSurveyorNotes;
            /// <summary>
            /// Read and shown in a disabled entry; SaveData writes no value for it.
            /// </summary>
            public string strClonedFrom;            
        }

        /// <summary>
        /// A struct held in a field, so GetData and SetData change its members in place. Its field
        /// can also be passed by ref to FindPropertyLocation.
        /// </summary>
        private SurveyDetails objSurveyDetails;

        /// <summary>
        /// Its Id is the property id that every attribute and location lookup and save on this page
        /// filters by.
        /// </summary>
        private Core.Address objModule;
        /// <summary>
        /// May be null after GetData; SetData creates it when it is null.
        /// </summary>
        private EntityAddress objData;

        private bool bInitialized = false;
        /// <summary>
        /// Shared row cursor for building the grids. It is reset to 0 before each grid, and each
        /// shading box is placed at the row it holds before that row's label and value are added.
        /// </summary>
        private int intRow;

        private ScrollView objScrollViewContent;
        private StackLayout objStackLayoutContent;        
        private StackLayout objStackLayoutMain;

        private ToolbarItem objShowHelp;
        
        private Grid objGridAddress;        
        private Grid objGridGeneral;        
        private Grid objGridFooter;
        
        private Label            lblHeaderAddress;
        private Label            lblUPRN   ;        
        private EntryEx          entUPRN;
        private Label            lblAddress1;
        private EntryEx          entAddress1;
        private Label            lblAddress2;
        private EntryEx          entAddress2;        
        private Label            lblAddress3;
        private EntryEx          entAddress3;        
        private Label            lblAddress4;
        private EntryEx          entAddress4;        
        private Label            lblPostcode;        
        private EntryEx          entPostcode;        
                
        private Label            lblHeaderGeneral;         
        private Label            lblSurveyType;
        private ButtonEx         btnSurveyType;        
        private Label            lblSurveyDate;
        private DatePickerEx     dpSurveyDate;                
        private Label            lblConsultantName ;
        private EntryEx          entConsultantName;        
        private Label            lblSurveyorName;        
        private EntryEx          entSurveyorName;        
        private Label            lblSurveyorNotes  ;                        
        private ButtonEx         btnSurveyorsNotes ;        
        private EditorEx         edSurveyorNotes   ;        
        private LabelEx          lblClonedFrom;
        private EntryEx          entClonedFrom;        
        
        private ButtonEx         btnSave;        
        private ButtonEx         btnCancel;                                
        private Label            lblStatus;
        #endregion
        #region -----[ Events ]-----
        /// <summary>
        /// Registers this page as the current module page whenever it is shown, so the shared
        /// UserInterface helpers can reach it.
        /// </summary>
        protected override void OnAppearing()
        {
            // SYSTEM EVENT
            //
            base.OnAppearing();
            UserInterface.ModulePage = this;
        }
        /// <summary>
        /// Clears the registration so UserInterface no longer points at a page that is off screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            // SYSTEM EVENT
            //
            base.OnDisappearing();
            UserInterface.ModulePage = null;
        }
        /// <summary>
        /// Builds every control before calling GetData, because ShowData writes straight into those
        /// controls. The SizeChanged handler is attached only after the content exists.
        /// </summary>
        public AddressPage(Core.Address module)
        {
            InitializeComponent();

            // SET PAGE PROPERTIES
            //
            IsBusy = true;
            // The module is both the binding context and the source of the property Id used by all
            // data helpers.
            BindingContext = module;            
            objModule = module;
            // Set here as well as in OnAppearing so the page is registered while it is still being
            // built.
            UserInterface.ModulePage = this;

            // SET PAGE VIEWS
            //            
            Title = "Property Details";            

            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order.
            // This item is a text bar on the first and last and an image on Android.
            ToolbarItem tbVerticalSeparator1 = new ToolbarItem
            {
                Text = Device.OnPlatform(@"|", null, @"|"),
                Icon = Device.OnPlatform(null, @"VerticalSeparator.png", null),
            };
            ToolbarItems.Add(tbVerticalSeparator1);

            objShowHelp = new ToolbarItem
            {
                Text = "Help",                
                Command = new Command(ShowHelp_Clicked),
            };
            ToolbarItems.Add(objShowHelp);

            // CREATE GLOBAL GRID - ADDRESS
            //
            objGridAddress = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions =
                {
	                new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },	// HEADER                    
	                new RowDefinition { Height = GridLength.Auto },	                            // UPRN                      
	                new RowDefinition { Height = GridLength.Auto },	// ADDRESS 1                    
	                new RowDefinition { Height = GridLength.Auto },	// ADDRESS 2                    
	                new RowDefinition { Height = GridLength.Auto },	// ADDRESS 3                    
	                new RowDefinition { Height = GridLength.Auto },	// ADDRESS 4                    
	                new RowDefinition { Height = GridLength.Auto },	// POSTCODE                                        	                
	                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },	// SHADING (BOTTOM)                    
                },
                ColumnDefinitions =
                {
	                new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },	// LABELS
	                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },	                // VALUES
                },

                Padding = new Thickness(10, 10, 10, 10),
                BackgroundColor = UserInterface.objColorGrid,
            };      
            intRow = 0;                        
            lblHeaderAddress = UserInterface.CreateLabelHeader("Property Address", true);
            objGridAddress.Children.Add(lblHeaderAddress, 0, 2, intRow, intRow + 1);
            intRow++;

            lblUPRN = UserInterface.CreateLabel("*Unique Property Reference Number (UPRN) :", true); 
            lblUPRN.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAddress.Children.Add(lblUPRN, 0, intRow);
            entUPRN = UserInterface.CreateEntryText(250, false);                        
            objGridAddress.Children.Add(entUPRN, 1, intRow);
            intRow++;

            // A shading box goes on every other row (address 1, address 3 and postcode). It is
            // added before that row's label and entry so they are drawn on top of it.
            BoxView boxShading = UserInterface.CreateShading();
            objGridAddress.Children.Add(boxShading, 0, 2, intRow, intRow + 1);

            lblAddress1 = UserInterface.CreateLabel("*Address Line (1) :", true); 
            lblAddress1.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAddress.Children.Add(lblAddress1, 0, intRow);
            entAddress1 = UserInterface.CreateEntryText(500, false);                        
            objGridAddress.Children.Add(entAddress1, 1, intRow);
            intRow++;

            lblAddress2 = UserInterface.CreateLabel("*Address Line (2) :", true);
            lblAddress2.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAddress.Children.Add(lblAddress2, 0, intRow);
            entAddress2 = UserInterface.CreateEntryText(500, false);
            objGridAddress.Children.Add(entAddress2, 1, intRow);
            intRow++;

            boxShading = UserInterface.CreateShading();
            objGridAddress.Children.Add(boxShading, 0, 2, intRow, intRow + 1);

            lblAddress3 = UserInterface.CreateLabel("Address Line (3) :", true);             
            objGridAddress.Children.Add(lblAddress3, 0, intRow);
            entAddress3 = UserInterface.CreateEntryText(500, false);            
            objGridAddress.Children.Add(entAddress3, 1, intRow);
            intRow++;

            lblAddress4 = UserInterface.CreateLabel("Address Line (4) :", true);             
            objGridAddress.Children.Add(lblAddress4, 0, intRow);
            entAddress4 = UserInterface.CreateEntryText(500, false);            
            objGridAddress.Children.Add(entAddress4, 1, intRow);
            intRow++;

            boxShading = UserInterface.CreateShading();
            objGridAddress.Children.Add(boxShading, 0, 2, intRow, intRow + 1);

            lblPostcode = UserInterface.CreateLabel("*Postcode :", true);
            lblPostcode.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAddress.Children.Add(lblPostcode, 0, intRow);
            entPostcode = UserInterface.CreateEntryText(250, false);            
            // The postcode row is the last data row, so the cursor is not advanced and the grid is
            // rebuilt from row 0 next.
            objGridAddress.Children.Add(entPostcode, 1, intRow);

            // CREATE GLOBAL GRID - GENERAL
            //
            objGridGeneral = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions =
                {
	                new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },	// SEPERATOR HORIZONTAL                    
	                new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },	// HEADER                    
	                new RowDefinition { Height = GridLength.Auto },	// SURVEY DATE                    
	                new RowDefinition { Height = GridLength.Auto },	// SURVEY TYPE                    
	                new RowDefinition { Height = GridLength.Auto },	// CONSULTANT                    
	                new RowDefinition { Height = GridLength.Auto },	// SURVEYOR                    
	                new RowDefinition { Height = GridLength.Auto },	// SURVEYOR(S) NOTES                    
	                new RowDefinition { Height = GridLength.Auto },	// CLONED                    
	                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },	// SHADING (BOTTOM)                    
                },
                ColumnDefinitions =
                {
	                new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },	// LABELS
	                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },	                // VALUES
                },

                Padding = new Thickness(10, 10, 10, 10),
                BackgroundColor = UserInterface.objColorGrid,
            };
            // Survey grid rows: 0 a 1-unit separator, 1 header, 2 date, 3 type, 4 consultant, 5
            // surveyor, 6 notes and 7 cloned-from. Rows 3, 5 and 7 are shaded.
            intRow = 0;            
            BoxView boxSeparatorNav = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 1);
            objGridGeneral.Children.Add(boxSeparatorNav, 0, 2, intRow, intRow + 1);
            intRow++;
            lblHeaderGeneral = UserInterface.CreateLabelHeader("Survey Details", true);
            objGridGeneral.Children.Add(lblHeaderGeneral, 0, 2, intRow, intRow + 1);
            intRow++;

            lblSurveyDate = UserInterface.CreateLabel("*Survey Date :", true);
            lblSurveyDate.TextColor = UserInterface.objColorQuestionPrimary;
            objGridGeneral.Children.Add(lblSurveyDate, 0, intRow);
            dpSurveyDate = UserInterface.CreateDatePicker(250);
            objGridGeneral.Children.Add(dpSurveyDate, 1, intRow);
            intRow++;

            boxShading = UserInterface.CreateShading();
            objGridGeneral.Children.Add(boxShading, 0, 2, intRow, intRow + 1);

            lblSurveyType = UserInterface.CreateLabel("*Survey Type :", true);
            lblSurveyType.TextColor = UserInterface.objColorQuestionPrimary;
            objGridGeneral.Children.Add(lblSurveyType, 0, intRow);
            // The survey type is a button whose text is the chosen value. It starts at "(NOT
            // RECORDED)", the same placeholder the save helpers skip.
            btnSurveyType = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, dblWidthPicker);            
            btnSurveyType.Clicked += btnSurveyType_OnButtonClicked;
            objGridGeneral.Children.Add(btnSurveyType, 1, intRow);
            intRow++;            
            
            lblConsultantName = UserInterface.CreateLabel("*Consultant's Name :", true);
            lblConsultantName.TextColor = UserInterface.objColorQuestionPrimary;
            objGridGeneral.Children.Add(lblConsultantName, 0, intRow);
            entConsultantName = UserInterface.CreateEntryText(500, true);            
            objGridGeneral.Children.Add(entConsultantName, 1, intRow);
            intRow++;

            boxShading = UserInterface.CreateShading();
            objGridGeneral.Children.Add(boxShading, 0, 2, intRow, intRow + 1);

            lblSurveyorName = UserInterface.CreateLabel("*Surveyor's Name :", true);
            lblSurveyorName.TextColor = UserInterface.objColorQuestionPrimary;
            objGridGeneral.Children.Add(lblSurveyorName, 0, intRow);
            entSurveyorName = UserInterface.CreateEntryText(500, true);                        
            objGridGeneral.Children.Add(entSurveyorName, 1, intRow);
            intRow++;        
            
            lblSurveyorNotes = UserInterface.CreateLabel("Surveyor's Notes :", true);
            // The notes label is pinned to the top of its cell because the voice recorder button
            // shares the same cell in column 0.
            lblSurveyorNotes.VerticalOptions = LayoutOptions.Start;
            objGridGeneral.Children.Add(lblSurveyorNotes, 0, intRow);
            // The name given here is what btnVoiceRecorder_OnButtonClicked reads to pick the
            // editor that receives the dictated text.
            btnSurveyorsNotes = UserInterface.CreateButtonVoiceRecorder("btnSurveyorsNotes", true);
            btnSurveyorsNotes.Clicked += btnVoiceRecorder_OnButtonClicked;
            objGridGeneral.Children.Add(btnSurveyorsNotes, 0, intRow);
            edSurveyorNotes = UserInterface.CreateEditor(dblHeightEntry, 500);            
            objGridGeneral.Children.Add(edSurveyorNotes, 1, intRow);
            intRow++;  

            boxShading = UserInterface.CreateShading();
            objGridGeneral.Children.Add(boxShading, 0, 2, intRow, intRow + 1);

            // The cloned-from row is for display only; both its label and entry are disabled.
            lblClonedFrom = UserInterface.CreateLabelEx("Cloned From (UPRN) :", true);
            lblClonedFrom.IsEnabled = false;
            objGridGeneral.Children.Add(lblClonedFrom, 0, intRow);
            entClonedFrom = UserInterface.CreateEntryText(500, false);
            entClonedFrom.IsEnabled = false;
            objGridGeneral.Children.Add(entClonedFrom, 1, intRow);
            
            // CREATE GLOBAL GRID - FOOTER
            //
            objGridFooter = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions =
                {
	                new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },                                                    // SEPERATOR HORIZONTAL - TOP                    
                    new RowDefinition { Height = new GridLength(Device.OnPlatform(44, 54, 54), GridUnitType.Absolute) },  // FOOTER					
                },
                ColumnDefinitions =
                {
	                new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },	                    // BTN - SAVE
                    new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },                        // BTN - NEXT
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },	                            // LABEL - MANDATORY
                    new ColumnDefinition { Width = GridLength.Auto },	                                                // BTN - SETTINGS          
                },

                BackgroundColor   = UserInterface.objColorBgHeader,
                RowSpacing        = Device.OnPlatform(2, 2, 2),
                ColumnSpacing     = Device.OnPlatform(2, 3, 3),
                Padding           = new Thickness(Device.OnPlatform(2, 3, 3), 0, 10, 0),
            };
            intRow = 0;
            boxSeparatorNav = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // The separator spans all four footer columns.
            objGridFooter.Children.Add(boxSeparatorNav, 0, 4, intRow, intRow + 1);
            intRow++;            
            btnSave = UserInterface.CreateButtonNav("Save", false, 120);
            btnSave.Clicked += btnSave_OnButtonClicked;
            objGridFooter.Children.Add(btnSave, 0, intRow);
            lblStatus = UserInterface.CreateLabel("(*) ALL Marked Fields Require Data Input", true);
            lblStatus.TextColor = UserInterface.objColorQuestionPrimary;
            objGridFooter.Children.Add(lblStatus, 3, intRow);

            // CREATE CONTENT LAYOUT
            // AND ADD IT TO A SCROLL VIEW            
            //
            objStackLayoutContent = new StackLayout
            {
                Children =
                {
                    objGridAddress,
                    objGridGeneral,
                },

                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
            };
            // Only the two data grids scroll; the footer sits outside the scroll view in the main
            // stack, so Save stays visible.
            objScrollViewContent = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = objStackLayoutContent,
            };

            objStackLayoutMain = new StackLayout
            {
                Children =
                {
                    objScrollViewContent,
                    objGridFooter,
                },

                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
            };

            Content = objStackLayoutMain;

            // PREPOSITION DATA
            //
            GetData();

            // SCREEN VIEW ADJUSMENTS
            //
            bInitialized = false;
            bInitialized = true;

            // Attached after the layout is complete, so ChangeDimensions only runs once the page
            // has content.
            SizeChanged += Page_SizeChanged;
            IsBusy = false;
        }
        private void ChangeDimensions()
        {
            double dblPanelWidthCurrent = Width;
            double dblPanelHeightCurrent = Height;
        }
        private void Page_SizeChanged(object sender, EventArgs e)
        {
            ChangeDimensions();
        }
        #endregion
        #region -----[ Methods: Data ]-----
        /// <summary>
        /// Returns the Id of the first lookup attribute whose Name matches exactly, or 0 when no
        /// row has that name. SavePropertyAttribute uses the value for the AttributeId of new rows.
        /// </summary>
        private int FindLookupAttribute_Id(string strAttributeName)
        {   
            LifespanTableAccess<EntityLookupAttribute> dbLookupAttribute = LifespanTableAccess<EntityLookupAttribute>.Create();

            int intAttributeId = 0;
            IList<EntityLookupAttribute> lstList;

            lstList = dbLookupAttribute.Find(f => f.Name == strAttributeName);

            if (lstList.Count > 0)
            {
                intAttributeId = lstList.First().Id;
            }

            return intAttributeId;
        }
        /// <summary>
        /// Returns "" rather than null when the property has no row for the attribute. This lets
        /// GetData call Length and compare against "" without a null check.
        /// </summary>
        private string FindPropertyAttribute_Value(string strAttributeName)
        {
            EntityPropertyAttribute objItem;

            string strValue = "";

            objItem = FindPropertyAttribute(strAttributeName);

            if (objItem != null)
            {
                strValue = objItem.Value;
            }

            return strValue;
        }
        /// <summary>
        /// Two-step lookup. The name is resolved to a lookup attribute Id, then the row for this
        /// property (objModule.Id) and that attribute is found. It returns null if either step
        /// finds nothing, and the first match when there are several.
        /// </summary>
        private EntityPropertyAttribute FindPropertyAttribute(string strAttributeName)
        {   
            LifespanTableAccess<EntityLookupAttribute> dbLookupAttribute = LifespanTableAccess<EntityLookupAttribute>.Create();
            LifespanTableAccess<EntityPropertyAttribute> dbPropertyAttribute = LifespanTableAccess<EntityPropertyAttribute>.Create();

            int intAttributeId;            
            int intPropertyId = objModule.Id;    
            IList<EntityLookupAttribute> lstItems;
            IList<EntityPropertyAttribute> lstList;
            EntityLookupAttribute objItem;

            EntityPropertyAttribute objReturn = null;

            lstItems = dbLookupAttribute.Find(f => f.Name == strAttributeName);
            
            if (lstItems.Count > 0)
            {
                objItem = lstItems.First();
                intAttributeId = objItem.Id;

                lstList = dbPropertyAttribute.Find(f => f.PropertyId == intPropertyId && f.AttributeId == intAttributeId);

                if (lstList.Count > 0)
                {
                    objReturn = lstList.First();
                }
            }

            return objReturn;
        }
        /// <summary>
        /// Writes one named attribute value for the current property and returns whether anything
        /// was saved. "" and "(NOT RECORDED)" are skipped and return false, so clearing a field
        /// leaves any stored value as it was.
        /// </summary>
        private bool SavePropertyAttribute(string strAttributeName, string strValue)
        {
            bool bSave = false;

            if (strValue != "" && strValue != "(NOT RECORDED)")
            {
                LifespanTableAccess<EntityPropertyAttribute> dbPropertyAttribute = LifespanTableAccess<EntityPropertyAttribute>.Create();

                EntityPropertyAttribute objItem = new EntityPropertyAttribute();

                int intPropertyId = objModule.Id;
                // Resolved before the existing row is looked up; it is only used when a new row
                // has to be built below.
                int intAttributeId = FindLookupAttribute_Id(strAttributeName);

                objItem = FindPropertyAttribute(strAttributeName);

                // Updates the existing row's Value in place. Otherwise a new row is built with
                // blank location fields and ValueId 0.
                if (objItem != null)
                {
                    objItem.Value = strValue;
                }
                else
                {
                    objItem = new EntityPropertyAttribute();

                    objItem.PropertyId = intPropertyId;
                    objItem.AttributeId = intAttributeId;
                    objItem.Location = "";
                    objItem.SubLocation = "";
                    objItem.ValueId = 0;
                    objItem.Value = strValue;
                }

                // The row is saved through a PropertyAttribute module created for this Address
                // module and the row's Id, not through the table access object.
                var objLifespanModule = new Core.Modules.PropertyAttribute(objModule, objItem.Id);
                objLifespanModule.SaveDataPropertyAttribute(objItem);

                bSave = true;
            }

            return bSave;
        }
        /// <summary>
        /// Finds which location in the named group is recorded against this property. The ref
        /// outputs are reset first, so a false return always leaves "" and 0. Locations are tried
        /// in the order FindLocations returns them, and the first one with a property-location row
        /// for this property wins.
        /// </summary>
        private bool FindPropertyLocation(string strGroupName, ref string strLocation, ref int intPropertyLocationId)
        {
            LifespanTableAccess<EntityPropertyLocation> dbPropertyLocation = LifespanTableAccess<EntityPropertyLocation>.Create();

            int intPropertyId = objModule.Id;

            IList<EntityLocation> lstLocationItems;
            IList<EntityPropertyLocation> lstList;
            EntityPropertyLocation objItem;

            bool bReturn = false;
            strLocation = "";
            intPropertyLocationId = 0;

            lstLocationItems = FindLocations(strGroupName);

            // FindLocations returns null when the group name is not found; that case returns false
            // with the reset outputs.
            if (lstLocationItems != null)
            {
                foreach (EntityLocation objItemLocation in lstLocationItems)
                {
                    lstList = dbPropertyLocation.Find(f => f.Property_Id == intPropertyId && f.Location_Id == objItemLocation.Id);

                    if (lstList.Count > 0)
                    {
                        bReturn = true;

                        objItem = lstList.First();

                        strLocation = objItemLocation.Name;
                        intPropertyLocationId = objItem.PropertyLocation_Id;

                        break;
                    }
                }
            }

            return bReturn;
        }
        /// <summary>
        /// Records the chosen location of a group for this property and returns whether a row was
        /// written. The name is matched against the group's locations to get its Id. If none
        /// matches, or the name is "" or the placeholder, nothing is written.
        /// </summary>
        private bool SavePropertyLocation(string strGroupName, string strLocation, int intPropertyLocationId)
        {        
            int intPropertyId = objModule.Id;
            int intLocationId = 0;
            bool bFind = false;
            bool bSave = false;
            
            if (strLocation != "" && strLocation != "(NOT RECORDED)")
            {
                LifespanTableAccess<EntityPropertyLocation> dbPropertyLocation = LifespanTableAccess<EntityPropertyLocation>.Create();

                IList<EntityPropertyLocation> lstList = null;
                EntityPropertyLocation objItem = null;

                foreach (EntityLocation objItemLocation in FindLocations(strGroupName))
                {
                    if (objItemLocation.Name == strLocation)
                    {
                        intLocationId = objItemLocation.Id;
                        break;
                    }
                }

                // Example: the property has row 12 pointing at one survey type and the user picks
                // another. intPropertyLocationId is 12, the row is found, and only its Location_Id
                // and ModifiedOn change. With an id of 0, or no matching row, a new row is
                // inserted instead.
                if (intLocationId > 0)
                {
                    if (intPropertyLocationId > 0)
                    {
                        lstList = dbPropertyLocation.Find(f => f.Property_Id == intPropertyId && f.PropertyLocation_Id == intPropertyLocationId);

                        bFind = lstList.Count > 0;
                    }
                    else
                    {
                        bFind = false;
                    }

                    if (bFind)
                    {
                        objItem = lstList.First();

                        objItem.Location_Id = intLocationId;
                        objItem.ModifiedOn = DateTime.Now;                            

                        dbPropertyLocation.Update(objItem);
                    }
                    else
                    {
                        objItem = new EntityPropertyLocation();

                        objItem.Property_Id = intPropertyId;
                        objItem.Location_Id = intLocationId;
                        objItem.ModifiedOn = DateTime.Now;

                        dbPropertyLocation.Insert(objItem);
                    }

                    bSave = true;
                }
            }

            return bSave;
        }
        #endregion
        #region -----[ Methods: Locations ]-----
        /// <summary>
        /// Returns every location in the first group whose Name matches exactly, or null when no
        /// group has that name. The OrderBy only orders groups that already share the same name;
        /// the locations themselves are returned in whatever order Find gives.
        /// </summary>
        private IList<EntityLocation> FindLocations(string strGroupName)
        {
            LifespanTableAccess<EntityLocationGroup> dbLocationGroup = LifespanTableAccess<EntityLocationGroup>.Create();
            LifespanTableAccess<EntityLocation> dbLocation = LifespanTableAccess<EntityLocation>.Create();

            IList<EntityLocationGroup> lstListGroup;
            IList<EntityLocation> lstList = null;
            EntityLocationGroup objItemLocationGroup;

            lstListGroup = dbLocationGroup.Find(f => f.Name == strGroupName).OrderBy(o => o.Name).ToList();

            if (lstListGroup.Count > 0)
            {
                objItemLocationGroup = lstListGroup.First();

                lstList = dbLocation.Find(f => f.Group_Id == objItemLocationGroup.Id);
            }

            return lstList;
        }
        #endregion
        #region -----[ Methods: Data ]-----
        /// <summary>
        /// objModule.GetData may give null. ShowData then leaves the address entries blank, while
        /// SetData creates a new object when it is null.
        /// </summary>
        private void GetData()
        {
            objData = objModule.GetData();   
            objSurveyDetails = new SurveyDetails();

            string strDate;            
            
            // A stored value longer than 10 characters keeps only its first 10, so a date written
            // as dd/MM/yyyy or yyyy-MM-dd with a time part after it still parses.
            strDate = FindPropertyAttribute_Value("Survey Date");

            if (strDate.Length > 10)
            {
                strDate = strDate.Substring(0, 10);                
            }

            if (strDate != "") {

                objSurveyDetails.objSurveyDate = GetDate(strDate);
            }
            else {
                // With no stored survey date, the picker starts at the current date and time.
                objSurveyDetails.objSurveyDate = DateTime.Now;
            }

            // strDate is reused here only as the ref receiver for the survey type's location name.
            // The stored property-location id goes straight into the struct for
            // SavePropertyLocation to use later.
            if (FindPropertyLocation("Survey Type", ref strDate, ref objSurveyDetails.intSurveyType_PropertyLocationId))
            {
                objSurveyDetails.strSurveyType = strDate;
            }
            else
            {
                objSurveyDetails.strSurveyType = "(NOT RECORDED)";
            }

            objSurveyDetails.strConsultantName = FindPropertyAttribute_Value("Consultant Name");
            objSurveyDetails.strSurveyorName = FindPropertyAttribute_Value("Surveyor Name");
            objSurveyDetails.strSurveyorNotes = FindPropertyAttribute_Value("Surveyor Notes");
            objSurveyDetails.strClonedFrom = FindPropertyAttribute_Value("Cloned From");

            // Empty names fall back to the values remembered by the last save on any property,
            // through the application-property-backed ConsultantName and SurveyorName.
            if (string.IsNullOrWhiteSpace(objSurveyDetails.strConsultantName))
            {
                objSurveyDetails.strConsultantName = ConsultantName;
            }

            if (string.IsNullOrWhiteSpace(objSurveyDetails.strSurveyorName))
            {
                objSurveyDetails.strSurveyorName = SurveyorName;
            }
            
            // Runs last, after every struct member and objData are set, so the controls are filled
            // in one pass.
            ShowData();
        }
        /// <summary>
        /// Tries dd/MM/yyyy, then yyyy-MM-dd, then dd MMM yyyy, then dd MMMM yyyy, all with
        /// CurrentUICulture. The first match wins. TryParseExact leaves its output at
        /// DateTime.MinValue on failure, so the innermost branch puts today back when no format
        /// matches.
        /// </summary>
        private DateTime GetDate(string strDate) {

            DateTime dDate = DateTime.Today;

            try {
                if (!string.IsNullOrWhiteSpace(strDate))
                {                                
                    // Month names in the last two formats are read in the current UI culture's
                    // language.
                    if (!DateTime.TryParseExact(strDate, "dd/MM/yyyy",    CultureInfo.CurrentUICulture, DateTimeStyles.None, out dDate)) { if (!DateTime.TryParseExact(strDate, "yyyy-MM-dd", CultureInfo.CurrentUICulture, DateTimeStyles.None, out dDate)) { if (!DateTime.TryParseExact(strDate, "dd MMM yyyy",  CultureInfo.CurrentUICulture, DateTimeStyles.None, out dDate)) { if (!DateTime.TryParseExact(strDate, "dd MMMM yyyy", CultureInfo.CurrentUICulture, DateTimeStyles.None, out dDate)) { dDate = DateTime.Today; } } } }                 
                }                
            }
            catch (Exception ex)
            {
                // Any exception also falls back to today, so the caller always gets a usable date.
                dDate = DateTime.Today;                
            }            

            return dDate;
        }
        /// <summary>
        /// The address entries are only written when objData exists. The survey controls are always
        /// written from the struct, whose strings may be null for fields GetData never set.
        /// </summary>
        private void ShowData()
        {   
            if (objData != null)
            {
                entUPRN.Text = objData.UPRN;
                entAddress1.Text = objData.Address1;
                entAddress2.Text = objData.Address2;
                entAddress3.Text = objData.Address3;
                entAddress4.Text = objData.Address4;
                entPostcode.Text = objData.Postcode;
            }

            dpSurveyDate.Date = objSurveyDetails.objSurveyDate;                
            btnSurveyType.Text = objSurveyDetails.strSurveyType;            
            entConsultantName.Text = objSurveyDetails.strConsultantName;
            entSurveyorName.Text = objSurveyDetails.strSurveyorName;
            edSurveyorNotes.Text = objSurveyDetails.strSurveyorNotes;
            entClonedFrom.Text = objSurveyDetails.strClonedFrom;
        }
        /// <summary>
        /// Copies the controls into objData and the struct and hands objData to the module. This
        /// happens before validation, so the module holds the edits even when ValidateData then
        /// fails.
        /// </summary>
        private void SetData()
        {
            if (objData == null)
            {
                objData = new EntityAddress();
            }

            // The Id always comes from the module, even when objData was just created here.
            objData.Id = objModule.Id;
            // A new property joins the active project, whose addresses the list shows.
            if (objData.Id == 0) objData.ProjectId = Core.Modules.General.ProjectId;
            objData.UPRN = entUPRN.Text;
            objData.Address1 = entAddress1.Text;
            objData.Address2 = entAddress2.Text;
            objData.Address3 = entAddress3.Text;
            objData.Address4 = entAddress4.Text;
            objData.Postcode = entPostcode.Text;

            objModule.SetData(objData);

            // The "/" in a custom .NET format is the current culture's date separator, so the
            // saved text uses that separator.
            objSurveyDetails.strSurveyDate = dpSurveyDate.Date.ToString("dd/MM/yyyy");
            objSurveyDetails.strSurveyType = btnSurveyType.Text;
            objSurveyDetails.strConsultantName = entConsultantName.Text;
            objSurveyDetails.strSurveyorName = entSurveyorName.Text;
            objSurveyDetails.strSurveyorNotes = edSurveyorNotes.Text;

            // Non-empty names overwrite the remembered defaults even if the save that follows
            // fails validation.
            if (!string.IsNullOrWhiteSpace(objSurveyDetails.strConsultantName))
            {
                ConsultantName = objSurveyDetails.strConsultantName;
            }

            if (!string.IsNullOrWhiteSpace(objSurveyDetails.strSurveyorName))
            {
                SurveyorName = objSurveyDetails.strSurveyorName;
            }
        }
        /// <summary>
        /// Returns false without writing anything to the store when validation fails; the page then
        /// stays open with the highlighted labels. Validation reads what SetData just copied, so
        /// SetData must run first.
        /// </summary>
        private bool SaveData()
        {
            SetData();

            bool bValid = ValidateData();
            
            if (bValid)
            {
                objModule.SaveData();
            }

            // The attribute and location helpers each read objModule.Id when they run, and they
            // run after the module's own save. The five writes are independent: each skips its own
            // empty or placeholder value.
            if (bValid)
            {
                SavePropertyAttribute("Survey Date", objSurveyDetails.strSurveyDate);
                SavePropertyLocation("Survey Type", objSurveyDetails.strSurveyType, objSurveyDetails.intSurveyType_PropertyLocationId);
                SavePropertyAttribute("Consultant Name", objSurveyDetails.strConsultantName);
                SavePropertyAttribute("Surveyor Name", objSurveyDetails.strSurveyorName);
                SavePropertyAttribute("Surveyor Notes", objSurveyDetails.strSurveyorNotes);
            }
            
            return bValid;
        }
        /// <summary>
        /// Every mandatory label is reset to the normal colour first, then each failing field is
        /// highlighted, so highlights from an earlier failed save do not linger. After the first
        /// run the asterisked labels use objColorLabelEnabled instead of the question colour set at
        /// build time.
        /// </summary>
        private bool ValidateData()
        {       
            Color objColorNorm = UserInterface.objColorLabelEnabled;
            Color objColorTrans = Color.Transparent;            

            string strMandatory = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";
            
            bool bValid = true;

            lblUPRN.TextColor = objColorNorm;                lblUPRN.BackgroundColor = objColorTrans;
            lblAddress1.TextColor = objColorNorm;            lblAddress1.BackgroundColor = objColorTrans;
            lblAddress2.TextColor = objColorNorm;            lblAddress2.BackgroundColor = objColorTrans;
            lblAddress3.TextColor = objColorNorm;            lblAddress3.BackgroundColor = objColorTrans;
            lblAddress4.TextColor = objColorNorm;            lblAddress4.BackgroundColor = objColorTrans;
            lblPostcode.TextColor = objColorNorm;            lblPostcode.BackgroundColor = objColorTrans;            
            lblSurveyDate.TextColor = objColorNorm;          lblSurveyDate.BackgroundColor = objColorTrans;
            lblSurveyType.TextColor = objColorNorm;          lblSurveyType.BackgroundColor = objColorTrans;
            lblConsultantName.TextColor = objColorNorm;      lblConsultantName.BackgroundColor = objColorTrans;
            lblSurveyorName.TextColor = objColorNorm;        lblSurveyorName.BackgroundColor = objColorTrans;            
            
            // Checks objData and the struct, not the controls, so SetData must have run. objData
            // is never null here because SetData creates it.
            if (UserInterface.IsStringInvalid(objData.UPRN, false))
            {
                bValid = false;

                lblUPRN.TextColor = UserInterface.objColorFgStatus;
                lblUPRN.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (UserInterface.IsStringInvalid(objData.Address1, false))
            {
                bValid = false;

                lblAddress1.TextColor = UserInterface.objColorFgStatus;
                lblAddress1.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (UserInterface.IsStringInvalid(objData.Address2, false) && 
                UserInterface.IsStringInvalid(objData.Address3, false) && 
                UserInterface.IsStringInvalid(objData.Address4, false))
            {
                bValid = false;

                lblAddress2.TextColor = UserInterface.objColorFgStatus;
                lblAddress2.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (UserInterface.IsStringInvalid(objData.Postcode, false))
            {
                bValid = false;

                lblPostcode.TextColor = UserInterface.objColorFgStatus;
                lblPostcode.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (UserInterface.IsStringInvalid(objSurveyDetails.strSurveyDate, false))
            {
                bValid = false;

                lblSurveyDate.TextColor = UserInterface.objColorFgStatus;
                lblSurveyDate.BackgroundColor = UserInterface.objColorBgStatus;
            }                        

            // This is the only check that passes true to IsStringInvalid; the others pass false.
            if (UserInterface.IsStringInvalid(objSurveyDetails.strSurveyType, true))
            {
                bValid = false;

                lblSurveyType.TextColor = UserInterface.objColorFgStatus;
                lblSurveyType.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (UserInterface.IsStringInvalid(objSurveyDetails.strConsultantName, false))
            {
                bValid = false;

                lblConsultantName.TextColor = UserInterface.objColorFgStatus;
                lblConsultantName.BackgroundColor = UserInterface.objColorBgStatus;
            }      

            if (UserInterface.IsStringInvalid(objSurveyDetails.strSurveyorName, false))
            {
                bValid = false;

                lblSurveyorName.TextColor = UserInterface.objColorFgStatus;
                lblSurveyorName.BackgroundColor = UserInterface.objColorBgStatus;
            }            
            
            // One alert covers all failed fields, shown only after every check has run.
            if (!bValid)
            {
                UserInterface.Alert(strMandatory, true);
            }

            return bValid;
        }        
        /// <summary>
        /// App-wide default kept in Application.Current.Properties, so it is shared by every
        /// AddressPage and survives restarts. The getter returns "" when the key is absent. The
        /// setter starts SavePropertiesAsync without awaiting it.
        /// </summary>
        private string ConsultantName
        {
            get 
            {
                string strValue = "";

                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("PropertyAddress_ConsultantName"))
                {
                    strValue = Convert.ToString(Xamarin.Forms.Application.Current.Properties["PropertyAddress_ConsultantName"]);
                }

                return strValue;
            }
            set
            {
                Xamarin.Forms.Application.Current.Properties["PropertyAddress_ConsultantName"] = value;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Same storage pattern as ConsultantName, under its own key.
        /// </summary>
        private string SurveyorName
        {
            get
            {
                string strValue = "";

                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("PropertyAddress_SurveyorName"))
                {
                    strValue = Convert.ToString(Xamarin.Forms.Application.Current.Properties["PropertyAddress_SurveyorName"]);
                }

                return strValue;
            }
            set
            {
                Xamarin.Forms.Application.Current.Properties["PropertyAddress_SurveyorName"] = value;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }
        }
        #endregion
        #region -----[ Button Clicks ]-----        
        protected void ShowHelp_Clicked()
        {
            UserInterface.OpenHelp();
        }        
        /// <summary>
        /// Offers the names of the "Survey Type" group's locations in an action sheet. Only the
        /// button text changes here; SetData later copies it into the struct and
        /// SavePropertyLocation maps the name back to a location Id.
        /// </summary>
        protected async void btnSurveyType_OnButtonClicked(object sender, EventArgs e)
        {
            IList<EntityLocation> lstLocationItems;

            lstLocationItems = FindLocations("Survey Type");

            // A missing group (null) and an empty group are treated alike and lead to the
            // configuration alert.
            int intItems = lstLocationItems != null ? lstLocationItems.Count : 0;

            if (intItems > 0)
            {
                string[] strItem = new string[intItems];
                int intItem = 0;
                foreach (EntityLocation objItem in lstLocationItems)
                {
                    strItem[intItem++] = objItem.Name;
                }

                string strResult;
                strResult = await UserInterface.ActionSheet_Select("SELECT A SURVEY TYPE", strItem);

                // A result that IsActionValid rejects leaves the previous choice on the button.
                if (UserInterface.IsActionValid(strResult))
                {
                    btnSurveyType.Text = strResult;
                }
            }
            else
            {
                UserInterface.Alert("No 'Survey Types' Found.  You MUST Configure your 'Property Groupings' Correctly in Lifespan Housing Web.", true);
            }
        }        
        /// <summary>
        /// The page pops only after a successful save. When the address list shows stats or a
        /// schedule, the selected list item is flagged for refresh and refreshed straight away if
        /// the master page exists.
        /// </summary>
        protected void btnSave_OnButtonClicked(object sender, EventArgs e)
        {
            if (SaveData())
            {
                if (Core.Modules.General.AddressListShowStats || Core.Modules.General.AddressListShowSchedule)
                {
                    Core.Modules.General.AddressListRefresh_SelectedItem = true;
                    if (UserInterface.MasterPage != null)
                    {
                        UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                    }
                }
                Navigation.PopAsync();      
            }
        }        
        /// <summary>
        /// Leaves without calling SetData or SaveData, so nothing typed since opening is written.
        /// </summary>
        protected void btnCancel_OnButtonClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();       
        }         
        /// <summary>
        /// The sender's Name chooses the target editor; only "btnSurveyorsNotes" maps to one. The
        /// dictated text is merged into the existing notes through VoiceRecorder_BuildText, and
        /// VoiceRecorder_Finish is called on both the success and the empty-result paths.
        /// </summary>
        protected async void btnVoiceRecorder_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx button = (ButtonEx)sender;

            EditorEx ed = null;

            string strName = button.Name;

            string strVoiceText = await UserInterface.VoiceRecorder_Start();
            if (!string.IsNullOrWhiteSpace(strVoiceText))
            {
                if (strName == "btnSurveyorsNotes")
                {
                    ed = edSurveyorNotes;
                }
                
                // A button with an unmapped name still finishes the recorder and reads the text
                // aloud, but no editor changes.
                if (ed != null)
                {
                    ed.Text = UserInterface.VoiceRecorder_BuildText(ed.Text, strVoiceText);
                }

                UserInterface.VoiceRecorder_Finish();

                UserInterface.Speek(strVoiceText);
            }
            else
            {
                UserInterface.VoiceRecorder_Finish();

                UserInterface.Alert_VoiceRecorder_NotRecorded();
            }
        }
        #endregion
    }
}
