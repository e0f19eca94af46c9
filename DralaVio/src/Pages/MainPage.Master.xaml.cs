/*
 * Builds the master pane that sits beside a separate detail page. The pane holds a toolbar of
 * commands, a header grid with a property-actions button, a filter entry and a count button, and
 * the address list declared in XAML. Much of the coordination runs through static state. Flags on
 * Modules.General ask for a list reload, a selected-item refresh or a row-height change, and
 * UserInterface holds this page, the detail page and the selected property id. Selecting a row
 * stores the Address as the Property Details button's CommandParameter, and that button's action
 * sheet then creates, edits, copies or deletes the property, or manages its appointments, through
 * LifespanTableAccess tables or pushed pages. The filter button's sheet builds pick lists from the
 * Address table, writes the choice into the filter entry and calls lvAddressList_Refresh, which
 * copies that text into the view model and clears the selection.
 */
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core;
using DralaVio.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaVio.Pages
{
    public partial class Main_Master : ContentPage
	{
		/// <summary>
		/// Passed as the class name to Alert_ErrorMessage, together with the method name, message
		/// and stack trace, when OnActivateModule_PropertyAddress catches an exception.
		/// </summary>
		private const string strClassName = "MainPageMaster.xaml.cs";
		//
		private const int intColSpacingNavAndroid = 3;
		private const int intRowSpacingNavAndroid = 3;
		private const int intColSpacingNavIOS = 2;
		private const int intRowSpacingNavIOS = 2;
		private const int intColSpacingAndroid = 5;
		private const int intRowSpacingAndroid = 5;
		private const int intColSpacingIOS = 5;
		private const int intRowSpacingIOS = 5;
		private const int intColSpacingPhotoAndroid = 12;
		private const int intRowSpacingPhotoAndroid = 5;
		private const int intColSpacingPhotoIOS = 12;
		private const int intRowSpacingPhotoIOS = 5;
		//
		private const int intHeightNavButton = 54;
		/// <summary>
		/// Device.OnPlatform takes its iOS, Android and Windows Phone values in that order. Header
		/// row 0 is therefore 44 high on iOS and 60 elsewhere, leaving 4 or 6 units above the 40 or
		/// 54 high nav button and logo.
		/// </summary>
		private const int intHeightNavGrid = 60;
		private const int intHeightNavButtonIOS = 40;
		private const int intHeightNavGridIOS = 44;
		//
		private const int intWidthSeparator = 1;
		//
		private const int intButtonBorderRadius = 8;
		private const int intButtonBorderWidth = 2;
		//
		private const int intAddressListRowHeight_ShowAppointments = 96;
		/// <summary>
		/// lvAddressList_ChangeRowHeight picks 96 when the appointments or the schedule are shown
		/// in the list and 70 when neither is, so toggling either option changes the row height
		/// before the reload.
		/// </summary>
		private const int intAddressListRowHeight_HideAppointments = 70;
		//
		private ToolbarItem objLogin = null;
		/// <summary>
		/// Of these toolbar items only objLogin is read again after the constructor, to switch its
		/// caption between Sign in and Sign out as the guest state changes; the others are kept
		/// just as built.
		/// </summary>
		private ToolbarItem objSync = null;
		private ToolbarItem objSettings = null;
		private ToolbarItem objHelp = null;
		private ToolbarItem objQuickStart = null;
		//
		private Color objColorSeparator = Color.FromHex("#9c27b0");
		private Color objColorSeparatorAlt = Color.FromHex("#837E7C");
		/// <summary>
		/// objColorBgHeader fills GridAddress behind the header, and objColorBgRowAlt is the
		/// default fill for CreateShading; the filter entry takes UserInterface.objColorBgRowAlt
		/// instead of this field.
		/// </summary>
		private Color objColorBgHeader = Color.FromHex("#E5E4E2");
		private Color objColorBgRowAlt = Color.FromHex("#F9F8F6");
		private Color objColorLabelEnabled = Color.FromHex("#6D6363");
		//
		private Color objColorButtonBorder = Color.FromHex("#9c27b0");
		/// <summary>
		/// These are the defaults for CreateButtonNav. btnAddress overrides its text colour and
		/// background right after creation with UserInterface colours, so only its border, font and
		/// shape come from these fields.
		/// </summary>
		private Color objColorButtonText = Color.FromHex("#6D6363");
		private Color objColorButtonBackground = Color.FromHex("#FFFFFF");
		private Color objColorUPRN = Color.FromHex("#9c27b0");
		//
		private Font objFontMedium = Font.SystemFontOfSize(NamedSize.Medium);
		//
		private DralaVio.Common.ButtonEx btnAddress = null;
		private DralaVio.Common.ImageEx imgLogo = null;
		/// <summary>
		/// entFilter holds the current filter text: the filter handlers write into it and
		/// lvAddressList_Refresh copies it into the view model's FilterText, so its text is what
		/// the next reload filters by.
		/// </summary>
		private DralaVio.Common.EntryEx entFilter = null;
		private DralaVio.Common.ButtonEx btnFilter = null;
		//
		private DralaVio.Util.IMaster mMaster;
        //
        private Address objSelectedAddress = null;

        /// <summary>
        /// Builds the page in a fixed order. InitializeComponent comes first because GridAddress
        /// and lvAddressList come from the XAML and are used below. Then come the toolbar and the
        /// header grid, and last lblCount_Refresh, which needs btnFilter to exist before it can set
        /// its text.
        /// </summary>
        public Main_Master()
        {
            int x = 1;
            int y = 0;
            //
            InitializeComponent();
            //
            DralaVio.Common.UserInterface.MasterPage = this;
            // OnAppearing repeats this registration and the clearing of ModulePage each time the
            // page shows again.
            DralaVio.Common.UserInterface.ModulePage = null;
            //
            DralaVio.Core.Modules.General.PhotoRestrictions = true;
            // Each construction resets these two Modules.General settings, turning photo
            // restrictions on and hiding the quick start.
            DralaVio.Core.Modules.General.ShowQuickStart = false;
            //
            this.Padding = new Thickness(0, 0, 0, 0);
            //
            // Toolbar
            //
            ToolbarItem tb = new ToolbarItem
            {
                Text = Device.OnPlatform("|", null, "|"),
                Icon = (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null)
            };
            // A separator item goes before each command. On iOS and Windows Phone it is the text
            // "|", while on Android the text is null and the VerticalSeparator.png icon is shown
            // instead.
            this.ToolbarItems.Add(tb);
            //
            this.objLogin = new ToolbarItem
            {
                Text = "Sign in",
                Command = new Command(Login_Clicked),
                Order = ToolbarItemOrder.Primary
            };
            // The resulting toolbar order is separator, Sign in, separator, Sync, separator,
            // Settings, separator, Help, separator, Getting Started; each command is Primary,
            // while the separators keep the default order.
            this.ToolbarItems.Add(objLogin);
            //
            tb = new ToolbarItem
            {
                Text = Device.OnPlatform("|", null, "|"),
                Icon = (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null)
            };
            this.ToolbarItems.Add(tb);
            //
            this.objSync = new ToolbarItem
            {
                Text = "Sync",
                Command = new Command(Sync_Clicked),
                Order = ToolbarItemOrder.Primary
            };
            this.ToolbarItems.Add(objSync);
            //
            tb = new ToolbarItem
            {
                Text = Device.OnPlatform("|", null, "|"),
                Icon = (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null)
            };
            this.ToolbarItems.Add(tb);
            //
            this.objSettings = new ToolbarItem
            {
                Text = "Settings",
                Command = new Command(Settings_Clicked),
                Order = ToolbarItemOrder.Primary
            };
            this.ToolbarItems.Add(objSettings);
            //
            tb = new ToolbarItem
            {
                Text = Device.OnPlatform("|", null, "|"),
                Icon = (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null)
            };
            this.ToolbarItems.Add(tb);
            //
            this.objHelp = new ToolbarItem
            {
                Text = "Help",
                Command = new Command(Help_Clicked),
                Order = ToolbarItemOrder.Primary
            };
            this.ToolbarItems.Add(objHelp);
            //
            tb = new ToolbarItem
            {
                Text = Device.OnPlatform("|", null, "|"),
                Icon = (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null)
            };
            this.ToolbarItems.Add(tb);
            //
            this.objQuickStart = new ToolbarItem
            {
                Text = "Getting Started",
                Icon = null,
                Command = new Command(QuickStart_Clicked),
                Order = ToolbarItemOrder.Primary
            };
            this.ToolbarItems.Add(objQuickStart);
            //
            // Buttons
            //
            GridAddress.RowDefinitions[0].Height = Device.OnPlatform(intHeightNavGridIOS, intHeightNavGrid, intHeightNavGrid);
            GridAddress.BackgroundColor = objColorBgHeader;
            // Spacing is zeroed so the only gaps in the header come from the 3-unit left and right
            // padding and from each child's own layout options.
            GridAddress.RowSpacing = 0;
            GridAddress.ColumnSpacing = 0;
            GridAddress.Padding = new Thickness(3, 0, 3, 0);
            //
            x = 0;
            y = 0;
            //
            btnAddress = CreateButtonNav("Property Details");
            // btnAddress starts with a null CommandParameter from CreateButtonNav; OnItemSelected
            // later fills it with the chosen Address, and that value decides which menu
            // OnActivateModule_PropertyAddress shows.
            btnAddress.TextColor = UserInterface.objColorFgSelected;
            btnAddress.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnAddress.Clicked += OnActivateModule_PropertyAddress;
            GridAddress.Children.Add(btnAddress, x, y);
            //
            imgLogo = new ImageEx { Aspect = Aspect.AspectFit, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
            // The image file differs by platform: "Default" on iOS and "ic_header" on Android.
            imgLogo.Source = ImageSource.FromFile(Device.OnPlatform("Default", "ic_header", null));
            imgLogo.HeightRequest = Device.OnPlatform(intHeightNavButtonIOS, intHeightNavButton, intHeightNavButton);
            // The logo goes into the same cell as btnAddress, column 0 row 0; being added later,
            // it is drawn over the button and aligned to the start of the cell.
            GridAddress.Children.Add(imgLogo, x, y);
            //
            x = 0;
            // Row 2 holds the filter entry and the count button in one cell; their Start and End
            // options put them at opposite ends, with widths of 230 and 90.
            y = 2;
            //
            this.entFilter = UserInterface.CreateEntryText(0, false);
            entFilter.BackgroundColor = UserInterface.objColorBgRowAlt;
            entFilter.HorizontalOptions = LayoutOptions.Start;
            entFilter.VerticalOptions = LayoutOptions.FillAndExpand;
            entFilter.WidthRequest = 230;
            entFilter.Placeholder = "(ALL Addresses)...";
            GridAddress.Children.Add(entFilter, x, y);
            //
            this.btnFilter = UserInterface.CreateButtonActionList("0", false, 0);
            btnFilter.TextColor = UserInterface.objColorDralaVio;
            btnFilter.FontAttributes = FontAttributes.Bold;
            btnFilter.HorizontalOptions = LayoutOptions.End;
            btnFilter.WidthRequest = 90;
            // Tapping the count opens the filter and display menu in btnFilter_Clicked rather than
            // doing any count work.
            btnFilter.Clicked += btnFilter_Clicked;
            GridAddress.Children.Add(btnFilter, x, y);
            //
            x = 1;
            y = 1;
            //
            BoxView objBoxSeparator = CreateSeparatorVertical(intWidthSeparator);
            // The separator spans one cell, column 1, row 1.
            GridAddress.Children.Add(objBoxSeparator, x, x + 1, y, y + 1);
            //
            lblCount_Refresh();
        }

        /// <summary>
        /// Runs each time the page shows, including on return from a pushed page such as
        /// AddressPage or SyncPage. It is therefore where changes made elsewhere take effect, and
        /// flags on Modules.General decide what is reloaded.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            //
            DralaVio.Common.UserInterface.MasterPage = this;
            DralaVio.Common.UserInterface.ModulePage = null;
            //
            if (User.IsUserLoggedIn == false)
                DralaVio.Core.User.LogUserInAsGuest();
            //
            if (DralaVio.Core.User.IsUserGuest == true)
            {
                // Guests see Sign in and signed-in users see Sign out; Login_Clicked uses the same
                // IsUserGuest test to choose what the item does.
                objLogin.Text = "Sign in";
            }
            else
            {
                objLogin.Text = "Sign out";
            };
            //
            lvAddressList_ChangeRowHeight();
            lvAddressList_Refresh();
            lvAddressList_RefreshSelectedItem();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The as cast leaves mMaster null when the parent does not implement IMaster;
            // OnItemSelected and Login_Clicked both use this field.
            mMaster = this.Parent as DralaVio.Util.IMaster;
        }

        protected void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // mMaster is only set in OnParentSet, so selections made before the page has an
            // IMaster parent are ignored entirely, as is a deselection (SelectedItem null).
            if (mMaster != null && e.SelectedItem is Address)
            {
                objSelectedAddress = e.SelectedItem as Address;
                // The shared SelectedPropertyId, the detail page and the Property Details button
                // parameter must all point at the same Address, because the action sheet works
                // from CommandParameter rather than from the list selection.
                DralaVio.Common.UserInterface.SelectedPropertyId = objSelectedAddress.Id;
                // The Address is handed to the parent through IMaster.UpdateDetail before the
                // detail page's quick start is hidden and the master pane is closed by clearing
                // IsPresented.
                mMaster.UpdateDetail(objSelectedAddress);
                btnAddress.CommandParameter = objSelectedAddress;
                //
                DralaVio.Common.UserInterface.DetailPage.QuickStart_Hide();
                //
                DralaVio.Common.UserInterface.MainPage.IsPresented = false;
            }
        }

        /// <summary>
        /// Refreshes the Addresses List.
        /// </summary>
        protected void lvAddressList_Refresh()
        {
            // Refreshing is gated on a shared flag so that returning to this page reloads only
            // when another page has asked for it, and the flag is then cleared.
            if (DralaVio.Core.Modules.General.AddressListRefresh == true)
            {
                // The direct cast throws if BindingContext is some other type. An unset context
                // gives null, which skips the reload but still clears the flag and the selection
                // below.
                AddressListViewModel objViewModel = (AddressListViewModel)lvAddressList.BindingContext;
                //
                if (objViewModel != null)
                {
                    // The view model filters on the entry text, so changing the filter only takes
                    // effect through this refresh.
                    objViewModel.FilterText = entFilter.Text;
                    // Refresh runs after FilterText is set so the reload uses the current entry
                    // text; lblCount_Refresh then updates the count button from the reloaded list.
                    objViewModel.Refresh();
                    lblCount_Refresh();
                }
                //
                objSelectedAddress = null;
                // The flag is cleared whether or not a view model was found, so each request
                // causes at most one reload.
                DralaVio.Core.Modules.General.AddressListRefresh = false;
                // With the parameter cleared, the next tap on Property Details offers only
                // creating a property, or nothing in Housing Project mode, matching the cleared
                // selection.
                btnAddress.CommandParameter = null;
                //
                if (DralaVio.Common.UserInterface.DetailPage != null)
                {
                    // The detail page is hidden because the selection has been cleared and it no
                    // longer shows a valid property.
                    DralaVio.Common.UserInterface.DetailPage.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Refreshes the Selected Address List Item.
        /// </summary>
        public void lvAddressList_RefreshSelectedItem()
        {
            // Lighter than lvAddressList_Refresh: it asks the view model to refresh only the
            // selected address and updates the detail page's status bar, without touching the
            // filter text or the current selection.
            if (DralaVio.Core.Modules.General.AddressListRefresh_SelectedItem == true)
            {
                AddressListViewModel objViewModel = (AddressListViewModel)lvAddressList.BindingContext;
                //
                if (objViewModel != null)
                {
                    objViewModel.RefreshSelectedAddress();
                }
                //
                DralaVio.Core.Modules.General.AddressListRefresh_SelectedItem = false;
                //
                if (DralaVio.Common.UserInterface.DetailPage != null)
                {
                    DralaVio.Common.UserInterface.DetailPage.UpdateStatusBar();
                }
            }
        }

        /// <summary>
        /// Address List Row Height
        /// </summary>
        private void lvAddressList_ChangeRowHeight()
        {
            // Either list option needs the taller row; for example, appointments off and schedule
            // on still gives 96.
            if (DralaVio.Core.Modules.General.AddressListShowAppointments == true ||  DralaVio.Core.Modules.General.AddressListShowSchedule == true)
            {
                lvAddressList.RowHeight = intAddressListRowHeight_ShowAppointments;
            }
            else
            {
                lvAddressList.RowHeight = intAddressListRowHeight_HideAppointments;
            }
        }

        /// <summary>
        /// Gets the Addresses.
        /// </summary>
        public IList<Address> lvAddressList_GetAddresses()
        {
            // Returns the view model's AllAddresses list, or null when the list has no binding
            // context, so callers have to handle null.
            AddressListViewModel objViewModel = (AddressListViewModel)lvAddressList.BindingContext;
            IList<Address> lstAddresses = null;
            //
            if (objViewModel != null)
            {
                lstAddresses = objViewModel.AllAddresses;
            }
            //
            return lstAddresses;
        }

        /// <summary>
        /// Refresh label count.
        /// </summary>
        protected void lblCount_Refresh()
        {
            // The count is taken with LINQ Count() over AllAddresses; with no view model the
            // button falls back to "0".
            AddressListViewModel objViewModel = (AddressListViewModel)lvAddressList.BindingContext;
            IList<Address> lstAddresses = null; 
            //
            if (objViewModel != null)
            {
                lstAddresses = objViewModel.AllAddresses;
                // The button shows the count of AllAddresses from the view model, which is also
                // how the filter button is shown.
                btnFilter.Text = lstAddresses.Count().ToString();
            }
            else
            {
                btnFilter.Text = "0";
            }
        }

        /// <summary>
        /// Enables or disables the header button, the list, the filter entry and the count button
        /// together and dims the page. The toolbar items stay active. The property actions that
        /// push a page bracket the push with false and then true.
        /// </summary>
        public void EnableControls(bool bEnabled)
        {
            if (bEnabled == true)
            {
                this.Opacity = 1;
            }
            else
            {
                // Dimming to 0.6 shows the page is busy while a pushed page or dialog is open.
                this.Opacity = 0.6;
            }
            //
            btnAddress.IsEnabled = bEnabled;
            lvAddressList.IsEnabled = bEnabled;
            entFilter.IsEnabled = bEnabled;
            btnFilter.IsEnabled = bEnabled;
        }

        /// <summary>
        /// Property Address - Clicked.
        /// </summary>
        protected async void OnActivateModule_PropertyAddress(object sender, EventArgs e)
        {
            // strAction holds the caption returned by the action sheet, and each branch below
            // compares it with one exact caption, so the captions passed to ActionSheet_Select and
            // the ones tested must stay identical.
            string strAction;
            string strPropertyId;
            string strPropertyAttributeId;
            //
            Address objAddress = null;

            try
            {
                // This handler is attached only to btnAddress. Its CommandParameter, set by
                // OnItemSelected and cleared by lvAddressList_Refresh, tells whether a property is
                // selected.
                ButtonEx btn = (ButtonEx)sender;
                //
                if (btn.CommandParameter == null)
                {
                    // SoftwareMode is compared as an exact, case-sensitive string, so any other
                    // value falls through to the full property menu.
                    if (DralaVio.Core.Modules.General.SoftwareMode == "Housing Project")
                    {
                        // "Not Applicable" matches no branch below, so with no selection in
                        // Housing Project mode the tap does nothing.
                        strAction = "Not Applicable";
                    }
                    else
                    {
                        // With nothing selected, only creating a property is offered, since every
                        // other action reads btn.CommandParameter.
                        strAction = await UserInterface.ActionSheet_Select("PROPERTY DETAILS", "Create a New Property");
                    }
                }
                else
                {
                    if (DralaVio.Core.Modules.General.SoftwareMode == "Housing Project")
                    {
                        // In Housing Project mode a selected property offers only the two
                        // appointment actions.
                        strAction = await UserInterface.ActionSheet_Select("PROPERTY DETAILS", "Update the Appointment Details", "Delete the Appointment Details");
                    }
                    else
                    {
                        // The separator line is offered as an entry, but choosing it matches no
                        // branch below and does nothing.
                        strAction = await UserInterface.ActionSheet_Select("PROPERTY DETAILS", "Create a New Property", "Edit the Selected Property", "Delete the Selected Property", "Delete Modules from the Selected Property", "Copy the Selected Property", "Validate the Selected Property", "────────────────────────────", "Update the Appointment Details", "Delete the Appointment Details");
                    }
                }
                //
                if (strAction == "Create a New Property")
                {
                    // Controls are disabled while the pushed page is shown; if PushAsync throws,
                    // the catch block runs and EnableControls(true) is never reached, leaving the
                    // page dimmed.
                    EnableControls(false);
                    // An Address built with id 0 is treated by AddressPage as a new property.
                    objAddress = new Address(0); 
                    // The await returns once the push completes, not when AddressPage is closed,
                    // so controls come back as soon as the new page is on the stack; OnAppearing
                    // then reloads on return if a flag was set.
                    await this.Navigation.PushAsync(new AddressPage(objAddress));
                    EnableControls(true);
                }
                else if (strAction == "Edit the Selected Property")
                {
                    EnableControls(false);
                    // Edit passes the selected Address object to the same AddressPage that the
                    // create branch uses.
                    objAddress = (Address)btn.CommandParameter;
                    await this.Navigation.PushAsync(new AddressPage(objAddress));
                    EnableControls(true);
                }
                else if (strAction == "Delete the Selected Property")
                {
                    // Deletion runs only after confirmation. It then removes the address and every
                    // row linked to it from the location, attribute, work, attachment and
                    // appointment tables, one table after another.
                    if (await UserInterface.Alert_Confirm("You have Chosen to DELETE the Selected Property.", "The Property Address and ALL Modules for this Property will be Permanently DELETED.  Do you wish to continue?", true))
                    {
                        objAddress = (Address)btn.CommandParameter;
                        //
                        strPropertyId = "PropertyId = " + objAddress.Id;
                        strPropertyAttributeId = "Property_Id = " + objAddress.Id;
                        //
                        objAddress.DeleteData();
                        //
                        LifespanTableAccess<EntityPropertyLocation>.Create().Delete("PropertyLocation", strPropertyAttributeId);
                        //
                        LifespanTableAccess<EntityPropertyAttribute> objTablePropertyAttribute = LifespanTableAccess<EntityPropertyAttribute>.Create();
                        LifespanTableAccess<EntityWork> objTableWork = LifespanTableAccess<EntityWork>.Create();
                        // Work rows are linked through PropertyAttribute ids, so they must be
                        // deleted before the attributes themselves, or their keys can no longer be
                        // found.
                        foreach (EntityPropertyAttribute o in objTablePropertyAttribute.Find(f => f.PropertyId == objAddress.Id))
                        {
                            // Each attribute's Work rows are removed with a condition built from
                            // that attribute's own Id, one Delete call per attribute.
                            objTableWork.Delete("Work", "PropertyAttributeId = " + o.Id);
                        }
                        objTablePropertyAttribute.Delete("PropertyAttribute", strPropertyId);
                        //
                        LifespanTableAccess<EntityAttachment> objTableAttachment = LifespanTableAccess<EntityAttachment>.Create();
                        // Attachment files on disk are deleted before the Attachment rows, since
                        // the rows hold the file names.
                        foreach (EntityAttachment o in objTableAttachment.Find(f => f.PropertyId == objAddress.Id))
                        {
                            UserInterface.FileDelete(o.FileName);
                        }
                        objTableAttachment.Delete("Attachment", strPropertyId);
                        //
                        LifespanTableAccess<EntityAppointment>.Create().Delete("Appointment", strPropertyId);
                        //
                        DralaVio.Core.Modules.General.AddressListRefresh = true;
                        // The refresh also clears the selection and the button parameter, so the
                        // deleted property cannot be acted on again.
                        lvAddressList_Refresh();
                    }
                }
                else if (strAction == "Delete Modules from the Selected Property")
                {
                    EnableControls(false);
                    objAddress = (Address)btn.CommandParameter;
                    await this.Navigation.PushAsync(new DeletePage(objAddress));
                    EnableControls(true);
                }
                else if (strAction == "Copy the Selected Property")
                {
                    EnableControls(false);
                    objAddress = (Address)btn.CommandParameter;
                    await this.Navigation.PushAsync(new CopyPage(objAddress));
                    EnableControls(true);
                }
                else if (strAction == "Validate the Selected Property")
                {
                    EnableControls(false);
                    UserInterface.Alert_WorkInProgress();
                    EnableControls(true);
                }
                else if (strAction == "Update the Appointment Details")
                {
                    EnableControls(false);
                    objAddress = (Address)btn.CommandParameter;
                    await this.Navigation.PushAsync(new WorksProgrammePage(objAddress));
                    EnableControls(true);
                }
                else if (strAction == "Delete the Appointment Details")
                {
                    if (await UserInterface.Alert_Confirm("You have Chosen to DELETE the Appointment Details from the Selected Property.", "Do you wish to continue?", true))
                    {
                        // Only the Appointment rows of the selected property are removed and the
                        // address stays selected, so only the selected item and the detail status
                        // bar are refreshed, through the AddressListRefresh_SelectedItem flag.
                        LifespanTableAccess<EntityAppointment> objTable = LifespanTableAccess<EntityAppointment>.Create();
                        objAddress = (Address)btn.CommandParameter;
                        strPropertyId = "PropertyId = " + objAddress.Id;
                        objTable.Delete("Appointment", strPropertyId);
                        //
                        DralaVio.Core.Modules.General.AddressListRefresh_SelectedItem = true;
                        lvAddressList_RefreshSelectedItem();
                    }
                }
                else if (strAction == "Experimental Prototype (Works Programme)")
                {
                    EnableControls(false);
                    UserInterface.Alert_WorkInProgress();
                    EnableControls(true);
                }
            }
            catch (Exception ex)
            {
                UserInterface.Alert_ErrorMessage("OnActivateModule_PropertyAddress()", strClassName, ex.Message, ex.StackTrace);
            }
        }

        protected void Login_Clicked()
        {
            // A guest choosing Sign in goes through mMaster.Logout, which needs a network
            // connection; a signed-in user signs out locally without one.
            if (DralaVio.Core.User.IsUserGuest == true)
            {
                if (UserInterface.NetworkConnection_IsConnected() == true)
                {
                    mMaster.Logout();
                }
                else
                {
                    UserInterface.Alert_InvalidNetworkConnection();
                }
            }
            else
            {
                // Auto login is cleared before dropping to guest so the next start does not sign
                // the previous user back in.
                DralaVio.Core.Authenticate.ClearAutoLogIn();
                DralaVio.Core.User.LogUserInAsGuest();
                // Only this branch sets the caption here; after the Logout path, the caption is
                // set by OnAppearing from IsUserGuest when the page next shows.
                objLogin.Text = "Sign in";
            };
        }

        /// <summary>
        /// Sync needs both a network connection and a signed-in user. The network check comes
        /// first, so an offline guest sees the network alert rather than the login alert.
        /// </summary>
        protected void Sync_Clicked()
        {
            if (UserInterface.NetworkConnection_IsConnected() == true)
            {
                if (DralaVio.Core.User.IsUserGuest == true)
                {
                    UserInterface.Alert_InvalidLogin();
                }
                else
                {
                    // PushAsync is not awaited here, so an error during navigation is not caught
                    // by this method.
                    this.Navigation.PushAsync(new SyncPage());
                }
            }
            else
            {
                UserInterface.Alert_InvalidNetworkConnection();
            }
        }

        /// <summary>
        /// The speech and dictation captions are worked out from the current settings before the
        /// sheet is shown, so each one offers the opposite of its current state.
        /// </summary>
        protected async void Settings_Clicked()
        {
            string strSpeech;
            //
            if (DralaVio.Core.Modules.General.EnableSpeech == true)
            {
                strSpeech = "Disable Speech Commentary";
            }
            else
            {
                strSpeech = "Enable Speech Commentary";
            }
            //
            string strVoice;
            //
            if (DralaVio.Core.Modules.General.EnableVoiceRecorder == true)
            {
                strVoice = "Disable Dictation";
            }
            else
            {
                strVoice = "Enable Dictation";
            }

            // The separator captions match no branch, so picking one closes the sheet with no
            // effect.
            string strAction = await UserInterface.ActionSheet_Select("SETTINGS", "Change the Active Project", "────────────────────────────", strSpeech, strVoice, "────────────────────────────", "Close this App");
            //
            if (strAction == "Change the Active Project")
            {
                // ChangeProject_Clicked and Exit_Clicked are async void, so this method returns
                // without waiting for them to finish.
                ChangeProject_Clicked();
            }
            else if (strAction == strSpeech)
            {
                // strSpeech holds the caption built above from the current setting, so choosing it
                // inverts EnableSpeech; for example, with speech on the caption is "Disable Speech
                // Commentary", which gives false.
                DralaVio.Core.Modules.General.EnableSpeech = (bool)(strAction == "Enable Speech Commentary");
            }
            else if (strAction == strVoice)
            {
                // Dictation toggles in the same way through the caption chosen in strVoice.
                DralaVio.Core.Modules.General.EnableVoiceRecorder = (bool)(strAction == "Enable Dictation");
            }
            else if (strAction == "Close this App")
            {
                Exit_Clicked();
            }
        }

        public IList<EntityLookupProjectIXDAZO> FindProjectList()
        {
            // Projects with ProjectId 0 or below are left out, and the list is sorted by id for
            // the picker.
            IList<EntityLookupProjectIXDAZO> lstProjects = LifespanTableAccess<EntityLookupProjectIXDAZO>.Create().Find(f => f.ProjectId > 0).OrderBy(o => o.ProjectId).ToList();
            return lstProjects;
        }

        /// <summary>
        /// Looks projects up by name through Find, then filters them in memory on the trimmed
        /// stored group, treating a null group as empty. strGroup itself is compared as given, so
        /// callers pass it already trimmed. Returns the first match, or null when none matches.
        /// </summary>
        public EntityLookupProjectIXDAZO FindProject(string strGroup, string strProjectName)
        {
            // Both group and name are matched, since two groups may hold a project of the same name.
            IList<EntityLookupProjectIXDAZO> lstProjects = LifespanTableAccess<EntityLookupProjectIXDAZO>.Create().Find(f => f.ProjectName == strProjectName).Where(w => (w.ProjectGroup ?? "").Trim() == strGroup).ToList();
            //
            EntityLookupProjectIXDAZO objProject = null;
            //
            if (lstProjects.Count > 0)
            {
                objProject = lstProjects.First();
            }
            return objProject;
        }

        /// <summary>
        /// Lists every project from FindProjectList as "Group : Name", parses the picked caption
        /// back into its two parts and looks the project up again by them before switching the
        /// active project.
        /// </summary>
        protected async void ChangeProject_Clicked()
        {
            IList<EntityLookupProjectIXDAZO> lstProjects = FindProjectList();
            EntityLookupProjectIXDAZO objProject;
            //
            List<string> lstList = new List<string>();
            //
            foreach (EntityLookupProjectIXDAZO l in lstProjects)
            {
                // A null ProjectGroup concatenates as empty, giving " : Name". After the split and
                // trim that becomes group "", which FindProject still matches because it maps a
                // null stored group to "".
                lstList.Add(l.ProjectGroup + " : " + l.ProjectName);
            }
            //
            string[] strList = lstList.ToArray();
            //
            var strProject = await UserInterface.ActionSheet_Select("CHANGE THE ACTIVE PROJECT", strList);
            //
            if (UserInterface.IsActionValid(strProject) == true)
            {
                // The picker entries are "Group : Name"; for example, "North : Phase 1" gives
                // group "North" and name "Phase 1". A colon inside the group or the name would
                // split in the wrong place.
                string[] strParts = strProject.Split(':');
                //
                string strGroup = strParts[0].Trim();
                string strProjectName = strParts[1].Trim();
                //
                objProject = FindProject(strGroup, strProjectName);
                // If the parsed parts match no project, nothing changes and no message is shown.
                if (objProject != null)
                {
                    // All five project settings are written before the reload, so the list is
                    // rebuilt with the new project already in place.
                    DralaVio.Core.Modules.General.ProjectId = objProject.ProjectId;
                    DralaVio.Core.Modules.General.ProjectGroup = strGroup;
                    DralaVio.Core.Modules.General.ProjectName = strProjectName;
                    DralaVio.Core.Modules.General.ContractorName = objProject.ContractorName;
                    // OrganisationName is set from the project group.
                    DralaVio.Core.Modules.General.OrganisationName = strGroup;
                    //
                    DralaVio.Core.Modules.General.AddressListRefresh = true;
                    // A project change forces a full list reload so that the addresses shown match
                    // the new project.
                    lvAddressList_Refresh();
                }
            }
        }

        /// <summary>
        /// Closes the app only after the user confirms the prompt; declining leaves everything as
        /// it was.
        /// </summary>
        protected async void Exit_Clicked()
        {
            bool bYesNo;
            //
            bYesNo = await UserInterface.Alert_Confirm("When NOT in Use, it is Highly Recommended that you Close this App to Conserve Battery Power.  \n\nAre you Sure you Want to Close this App?", true);
            //
            if (bYesNo == true)
            {
                DralaVio.Common.UserInterface.CloseApp();
            }
        }

        protected void Help_Clicked()
        {
            DralaVio.Common.UserInterface.OpenHelp();
        }

        protected void QuickStart_Clicked()
        {
            UserInterface.Alert_WorkInProgress();
        }

        /// <summary>
        /// Shows one menu of filter and display options, with show and hide captions built from the
        /// current flags so each offers the opposite state. Every path here that changes the list
        /// sets AddressListRefresh before calling lvAddressList_Refresh, since the refresh does
        /// nothing without it.
        /// </summary>
        protected async void btnFilter_Clicked(object sender, EventArgs e)
        {
            string strAction;
            //
            string strShowStatsTitle;
            if (DralaVio.Core.Modules.General.AddressListShowStats == true)
                strShowStatsTitle = "Hide the Property Summary Details";
            else
                strShowStatsTitle = "Show the Property Summary Details";

            string strShowAppointmentTitle;
            if (DralaVio.Core.Modules.General.AddressListShowAppointments == true)
                strShowAppointmentTitle = "Hide the Appointment Details";
            else
                strShowAppointmentTitle = "Show the Appointment Details";
            //
            //
            string strShowScheduleTitle;
            if (DralaVio.Core.Modules.General.AddressListShowSchedule == true)
                strShowScheduleTitle = "Hide the Appointments Schedule";
            else
                strShowScheduleTitle = "Show the Appointments Schedule";
            //
            strAction = await UserInterface.ActionSheet_Select("PROPERTY ADDRESS LIST", "FILTER BY : ALL Addresses", "FILTER BY : Search Text (Found in UPRN)", "FILTER BY : Search Text (Found in Property Address)", "FILTER BY : Selected Street Name", "FILTER BY : Selected Address Line (2)", "FILTER BY : Selected Address Line (3)", "FILTER BY : Selected Address Line (4)", "FILTER BY : Selected Postcode", "FILTER BY : Selected Postal Region", "────────────────────────────", strShowStatsTitle, strShowAppointmentTitle, strShowScheduleTitle, "────────────────────────────", "View the Appointments Route Map");
            //
            if (strAction == "FILTER BY : ALL Addresses")
            {
                // Clearing the filter text before the refresh makes the view model load all
                // addresses, because FilterText is copied from this entry.
                entFilter.Text = "";
                DralaVio.Core.Modules.General.AddressListRefresh = true;
                lvAddressList_Refresh();
            }
            else if (strAction == "FILTER BY : Search Text (Found in UPRN)" || strAction == "FILTER BY : Search Text (Found in Property Address)")
            {
                // A text search needs non-blank input; the UPRN flag chooses which field the view
                // model matches against.
                if (string.IsNullOrWhiteSpace(entFilter.Text) == true)
                {
                    // Blank or whitespace text stops the search with an alert, leaving the flags
                    // and the list unchanged.
                    UserInterface.Alert("Search Text has NOT been Specified.", true);
                }
                else
                {
                    if (strAction == "FILTER BY : Search Text (Found in UPRN)")
                        DralaVio.Core.Modules.General.AddressListSearchUPRN = true;
                    else
                        DralaVio.Core.Modules.General.AddressListSearchUPRN = false;
                    //
                    DralaVio.Core.Modules.General.AddressListRefresh = true;
                    lvAddressList_Refresh();
                }
            }
            else if (strAction == "FILTER BY : Selected Street Name")
            {
                // The picker handlers are async void and keep running after this method returns;
                // each sets the filter and reloads only when the choice passes IsActionValid.
                btnFilter_Clicked_StreetName();
            }
            else if (strAction == "FILTER BY : Selected Address Line (2)")
            {
                btnFilter_Clicked_Address(2);
            }
            else if (strAction == "FILTER BY : Selected Address Line (3)")
            {
                btnFilter_Clicked_Address(3);
            }
            else if (strAction == "FILTER BY : Selected Address Line (4)")
            {
                btnFilter_Clicked_Address(4);
            }
            else if (strAction == "FILTER BY : Selected Postcode")
            {
                // Field number 5 selects Postcode, because btnFilter_Clicked_Address treats any
                // number other than 2, 3 or 4 as Postcode.
                btnFilter_Clicked_Address(5);
            }
            else if (strAction == "FILTER BY : Selected Postal Region")
            {
                btnFilter_Clicked_PostalRegion();
            }
            else if (strAction == "Show the Property Summary Details" || strAction == "Hide the Property Summary Details")
            {
                // Toggling the summary only reloads the list. Unlike the two options below, it
                // leaves the row height alone, since lvAddressList_ChangeRowHeight does not read
                // AddressListShowStats.
                if (strAction == "Show the Property Summary Details")
                    DralaVio.Core.Modules.General.AddressListShowStats = true;
                else
                    DralaVio.Core.Modules.General.AddressListShowStats = false;
                //
                DralaVio.Core.Modules.General.AddressListRefresh = true;
                lvAddressList_Refresh();
            }
            else if (strAction == "Show the Appointment Details" || strAction == "Hide the Appointment Details")
            {
                if (strAction == "Show the Appointment Details")
                    DralaVio.Core.Modules.General.AddressListShowAppointments = true;
                else
                    DralaVio.Core.Modules.General.AddressListShowAppointments = false;
                //
                lvAddressList_ChangeRowHeight();
                // Row height changes before the reload so the rows come back at 96 or 70 to suit
                // the new flags.
                DralaVio.Core.Modules.General.AddressListRefresh = true;
                lvAddressList_Refresh();
            }
            else if (strAction == "Show the Appointments Schedule" || strAction == "Hide the Appointments Schedule")
            {
                if (strAction == "Show the Appointments Schedule")
                    DralaVio.Core.Modules.General.AddressListShowSchedule = true;
                else
                    DralaVio.Core.Modules.General.AddressListShowSchedule = false;
                //
                lvAddressList_ChangeRowHeight();
                DralaVio.Core.Modules.General.AddressListRefresh = true;
                lvAddressList_Refresh();
            }
            else if (strAction == "View the Appointments Route Map")
            {
                UserInterface.Alert_WorkInProgress();
            }
        }

        /// <summary>
        /// Offers street names taken from the Address1 of every stored address, with any leading
        /// house number removed, and filters the list by the one chosen.
        /// </summary>
        protected async void btnFilter_Clicked_StreetName()
        {
            // The list is sorted by Address2, yet street names are built from Address1, so the
            // check against the previous entry only removes duplicates that happen to sit next to
            // each other.
            List<EntityAddress> lstAddress = LifespanTableAccess<EntityAddress>.Create().GetAll().OrderBy(o => o.Address2).ToList();
            //
            List<string> lstList = new List<string>();
            //
            string strAddress1;
            string strAddress1Filter;
            // strPreviousSearch starts empty, so an empty street name at the head of the list
            // equals it and is not added, while a later empty one after a different name is added.
            string strPreviousSearch = "";
            string strStreetName;
            //
            int intNumericValue = 0;
            int intFirstSpace;
            //
            int intCount = 0;
            int intIndex = 0;
            //
            foreach (EntityAddress a in lstAddress)
            {
                strAddress1 = a.Address1 ?? "";
                // Left gives "" for an empty Address1, which is not numeric.
                string strFirstCharacter = DralaVio.Core.Modules.General.Left(strAddress1, 1);
                // Only a first character that parses as a digit counts as a house number; for
                // example, "Flat 2 High St" is kept whole.
                if (int.TryParse(strFirstCharacter, out intNumericValue) == true)
                {
                    intFirstSpace = strAddress1.IndexOf(' ');
                    // A leading house number is dropped along with what comes before the first
                    // space; for example, "12 High Street" gives " High Street", keeping the
                    // leading space in the filter text.
                    if (intFirstSpace > 0)
                        strAddress1Filter = strAddress1.Substring(intFirstSpace, strAddress1.Length - intFirstSpace);
                    else
                        strAddress1Filter = strAddress1;
                }
                else
                {
                    strAddress1Filter = strAddress1;
                }
                //
                if (strAddress1Filter != strPreviousSearch)
                {
                    strPreviousSearch = strAddress1Filter;
                    //
                    strStreetName = strAddress1Filter;
                    lstList.Add(strStreetName);
                    intCount++;
                }
            }
            //
            string[] strList = new string[intCount];
            foreach (string s in lstList)
            {
                strList[intIndex++] = s;
            }
            //
            var strFilter = await UserInterface.ActionSheet_Select("FILTER BY SELECTED STREET NAME", strList);
            //
            if (UserInterface.IsActionValid(strFilter) == true)
            {
                // The street name becomes the filter text, including any leading space left by the
                // house-number cut, and the UPRN flag is set to false so the search runs as an
                // address search.
                entFilter.Text = strFilter;
                DralaVio.Core.Modules.General.AddressListSearchUPRN = false;
                DralaVio.Core.Modules.General.AddressListRefresh = true;
                lvAddressList_Refresh();
            }
        }

        /// <summary>
        /// Builds a pick list of distinct values from Address2, Address3, Address4 or Postcode,
        /// chosen by intFieldNumber, and filters the address list by the value picked.
        /// </summary>
        protected async void btnFilter_Clicked_Address(int intFieldNumber)
        {
            //
            LifespanTableAccess<EntityAddress> objTableAddress = LifespanTableAccess<EntityAddress>.Create();
            IList<EntityAddress> lstAddress;
            //
            List<string> lstList = new List<string>();
            //
            string strField = "";
            string strFilter = "";
            string strPreviousSearch = "";
            int intCount = 0;
            int intIndex = 0;
            //
            if (intFieldNumber == 2)
                lstAddress = objTableAddress.GetAll().OrderBy(o => o.Address2).ToList();
            else if (intFieldNumber == 3)
                lstAddress = objTableAddress.GetAll().OrderBy(o => o.Address3).ToList();
            else if (intFieldNumber == 4)
                lstAddress = objTableAddress.GetAll().OrderBy(o => o.Address4).ToList();
            else
                lstAddress = objTableAddress.GetAll().OrderBy(o => o.Postcode).ToList();
            //
            foreach (EntityAddress a in lstAddress)
            {
                // The field read here is the one the list was sorted by, so equal values sit
                // together and the previous-value check drops every repeat; blank values become
                // "(UNSPECIFIED)" and are never listed.
                if (intFieldNumber == 2)
                    strField = a.Address2;
                else if (intFieldNumber == 3)
                    strField = a.Address3;
                else if (intFieldNumber == 4)
                    strField = a.Address4;
                else
                    strField = a.Postcode;
                //
                if (string.IsNullOrWhiteSpace(strField) == true)
                    strField = "(UNSPECIFIED)";
                //
                if (strField != strPreviousSearch)
                {
                    strPreviousSearch = strField;
                    //
                    if (strField != "(UNSPECIFIED)")
                    {
                        lstList.Add(strField);
                        intCount++;
                    }
                }
            }
            //
            if (lstList.Count == 0)
            {
                // When the field has no non-blank values, the user is told it cannot be filtered
                // and no sheet is shown.
                UserInterface.Alert("The Selected Field has No Data and Cannot be Filtered.", true);
            }
            else
            {
                string[] strList = new string[intCount];
                foreach (string s in lstList)
                {
                    strList[intIndex++] = s;
                }
                //
                string strTitle;
                //
                if (intFieldNumber <= 4)
                    strTitle = "FILTER BY SELECTED ADDRESS LINE (" + intFieldNumber + ")";
                else
                    strTitle = "FILTER BY SELECTED POSTCODE";
                //
                strFilter = await UserInterface.ActionSheet_Select(strTitle, strList);
                //
                if (UserInterface.IsActionValid(strFilter) == true)
                {
                    // The picker never offers "(UNSPECIFIED)", so this mapping to an empty filter
                    // does not currently run.
                    if (strFilter == "(UNSPECIFIED)")
                        strFilter = "";
                    //
                    entFilter.Text = strFilter;
                    DralaVio.Core.Modules.General.AddressListSearchUPRN = false;
                    DralaVio.Core.Modules.General.AddressListRefresh = true;
                    lvAddressList_Refresh();
                }
            }
        }

        /// <summary>
        /// Offers the distinct postcode regions found in the Address table and filters the list by
        /// the one chosen.
        /// </summary>
        protected async void btnFilter_Clicked_PostalRegion()
        {
            List<EntityAddress> lstAddress = LifespanTableAccess<EntityAddress>.Create().GetAll().OrderBy(o => o.Postcode).ToList();
            //
            List<string> lstList = new List<string>();
            //
            string strPostcode;
            //
            string strPostcodeRegion;
            string strPreviousSearch = "";
            //
            int intSpacePos;
            //
            int intCount = 0;
            int intIndex = 0;
            //
            foreach (EntityAddress a in lstAddress)
            {
                strPostcode = a.Postcode ?? "";
                // Postcodes that are missing, have no space, or have a space in the first
                // position, are skipped and add no region.
                intSpacePos = strPostcode.IndexOf(' ');
                //
                if (intSpacePos > 0)
                {
                    // The region is the outward part before the first space; for example, "AB1
                    // 2CD" gives "AB1". The list is sorted by the full postcode, so equal regions
                    // sit next to each other and are listed once.
                    strPostcodeRegion = DralaVio.Core.Modules.General.Left(strPostcode, intSpacePos);
                    //
                    if (strPostcodeRegion != strPreviousSearch)
                    {
                        strPreviousSearch = strPostcodeRegion;
                        //
                        lstList.Add(strPostcodeRegion);
                        intCount++;
                    }
                }
            }
            //
            string[] strList = new string[intCount];
            foreach (string s in lstList)
            {
                strList[intIndex++] = s;
            }
            //
            var strFilter = await UserInterface.ActionSheet_Select("FILTER BY SELECTED POSTAL REGION", strList);
            //
            if (UserInterface.IsActionValid(strFilter) == true)
            {
                // The region itself, for example "AB1", becomes the filter text, with the UPRN
                // flag cleared as in the other pickers.
                entFilter.Text = strFilter;
                DralaVio.Core.Modules.General.AddressListSearchUPRN = false;
                DralaVio.Core.Modules.General.AddressListRefresh = true;
                lvAddressList_Refresh();
            }
        }

        /// <summary>
        /// Overload that shades with objColorBgRowAlt.
        /// </summary>
        protected BoxView CreateShading()
        {
            return CreateShading(objColorBgRowAlt);
        }

        protected BoxView CreateShading(Color objColor)
        {
            // HeightRequest 0 asks for no height of its own, so any visible size comes from the
            // cell or the layout options it is placed with.
            BoxView objShading = new BoxView
            {
                Color = objColor,
                HeightRequest = 0
            };
            return objShading;
        }

        protected BoxView CreateSeparatorVertical(double dblThickness)
        {
            // Vertical separators are given only a width and are drawn at half opacity in
            // objColorSeparator; the constructor passes a width of 1 and lets the grid cell set
            // the height.
            BoxView objBoxSeparator = new BoxView
            {
                Color = objColorSeparator,
                WidthRequest = dblThickness,
                Opacity = 0.5
            };
            return objBoxSeparator;
        }

        protected BoxView CreateSeparatorHorizontal(double dblThickness)
        {
            // Horizontal separators get a fixed width of 100 as well as the given thickness, also
            // at half opacity.
            BoxView objBoxSeparator = new BoxView
            {
                Color = objColorSeparator,
                HeightRequest = dblThickness,
                WidthRequest = 100,
                Opacity = 0.5
            };
            return objBoxSeparator;
        }

        protected ButtonEx CreateButtonNav(string strText)
        {
             // Nav buttons share the logo's platform height, 40 on iOS and 54 elsewhere, fill the
             // cell width and start with no CommandParameter.
             ButtonEx btn = new ButtonEx
            {
                Text = strText,
                TextColor = objColorButtonText,
                BackgroundColor = objColorButtonBackground,
                BorderColor = objColorButtonBorder,
                Font = objFontMedium,
                FontAttributes = FontAttributes.None,
                BorderWidth = intButtonBorderWidth,
                BorderRadius = intButtonBorderRadius,
                HeightRequest = Device.OnPlatform(intHeightNavButtonIOS, intHeightNavButton, intHeightNavButton),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                CommandParameter = null
            };
            //
            return btn;
        }
    }
}
