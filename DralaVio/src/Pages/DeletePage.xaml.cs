/*
 * Shows a property's UPRN and address read-only, offers one switch per module, and deletes stored
 * records for the chosen modules of that property once the user confirms. The constructor builds a
 * two-column grid of labels and switches, adds a footer with a Delete button, then fills the
 * source fields from the Address passed in. Clicking Delete runs DeleteData, which calls
 * ValidateData, asks for confirmation and then removes rows through LifespanTableAccess. On
 * success the click handler may refresh the selected item in the address list and then pops the
 * page. While visible, the page registers itself as UserInterface.ModulePage, and it clears that
 * when it disappears.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

using Xamarin.Forms;
using Switch = Xamarin.Forms.Switch;
using Xamarin.Forms.Xaml;

using DralaVio.Common;
using DralaVio.Core;
using DralaVio.Core.Modules;
using DralaVio.Access;
using DralaVio.Access.Entities;

namespace DralaVio.Pages
{
	public partial class DeletePage : ContentPage
	{
		public const string strClassName = "DeletePage.xaml.cs";

		/// <summary>
		/// Width of the label column in objGridSource; the UPRN and address widths are passed to
		/// CreateEntryText for the read-only source fields.
		/// </summary>
		private const double dblWidthLabel = 100;
		private const double dblWidthUPRN = 200;
		private const double dblWidthAddress = 350;

		//
		// Data Objects passed to Object
		//
		private Address objModule = null;
		
		//
		// Internal Objects
		//
		private bool bInitialized = false;
		/// <summary>
		/// Row cursor shared by both grids while children are placed; it is reset to 0 before each
		/// grid is filled, so every Add call depends on the increments that come before it.
		/// </summary>
		private int intRow = 0;

		private StackLayout objStackLayoutContent;
		private ScrollView objScrollViewContent;
		private StackLayout objStackLayoutMain;

		private ToolbarItem objShowHelp = null;


		/// <summary>
		/// objGridSource holds the header, the source fields and every module switch; objGridFooter
		/// holds only a separator and the Delete button.
		/// </summary>
		private Grid objGridSource = null;
		private Grid objGridFooter = null;

		//
		// Source Data
		//
		private Label
			lblHeaderSource,
			lblUPRN_Source,
			lblAddress_Source;

		private EntryEx
			entUPRN_Source,
			entAddress_Source;

		//
		// Options
		//
		private Label
			lblHeaderOptions = null;

		/// <summary>
		/// Master switch whose Toggled handler copies its state to the PA, DH, WHQS and ARA
		/// switches.
		/// </summary>
		private Switch swSelectAll = null;

		private LabelEx lblSelectAll = null;

		private LabelEx
			lblCopyPA,
			lblCopyDH,
			lblCopyWHQS,
			lblCopySHQS,
			lblCopyEnergy,
			lblCopyFRA,
			lblCopyARA,
			lblCopyPhotos;

		/// <summary>
		/// One switch per module; SHQS, Energy, FRA and Photos are created disabled, so the user
		/// cannot change them from this page.
		/// </summary>
		private Switch
			swDeletePA = null,
			swDeleteDH = null,
			swDeleteWHQS = null,
			swDeleteSHQS = null,
			swDeleteEnergy = null,
			swDeleteFRA = null,
			swDeleteARA = null,
			swDeletePhotos = null;


		//
		// Buttons
		//
		private ButtonEx
			btnDelete = null;

		//
		// OnAppearing (over-ride class)
		//

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Runs on every appearance, so ModulePage points back to this page after returning
			// from a page pushed on top of it.
			UserInterface.ModulePage = this;
		}

		//
		// OnDisappearing (over-ride class)
		//

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			UserInterface.ModulePage = null;
		}

		//
		// Class Constructor
		//

		public DeletePage(Address module)
		{

			//
			// Initialization of Object
			//
			InitializeComponent();
			// Marks the page busy while it is built; it is cleared at the end of the constructor
			// once content and data are in place.
			IsBusy = true;

			//
			// Data Variables
			//
			this.BindingContext = module;
			// Kept so ShowData can read UPRN and FormattedAddress and DeleteData can read Id.
			this.objModule = module;

			// Set here as well as in OnAppearing so ModulePage already refers to this page during
			// construction, before it first appears.
			UserInterface.ModulePage = this;


			//
			// Add Title to the Page
			//
			this.Title = "Delete Modules from the Selected Property";

			//
			// Create Menu Bar
			//
#pragma warning disable CS0618 // Type or member is obsolete
			ToolbarItem objMenuBarSeparator = new ToolbarItem
			{
				Text = Device.OnPlatform("|", null, "|"),
				Icon = (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null)
			};
			// Device.OnPlatform takes the iOS, Android and Windows values in that order, so the
			// separator is the text "|" on iOS and Windows and an image on Android.
			this.ToolbarItems.Add(objMenuBarSeparator);

			//
			// Create Button 'Help' and add to Button Bar.
			//

			this.objShowHelp = new ToolbarItem { Text = "Help", Command = new Command(ShowHelp_Clicked) };
#pragma warning restore CS0618 // Type or member is obsolete

			this.ToolbarItems.Add(objShowHelp);


			//
			// Create Data Entry Grid - Source of Deletion
			//
			objGridSource = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = new GridLength(5, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
					},

				ColumnDefinitions =
				{
					new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
					new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
				},

				Padding = new Thickness(10, 10, 10, 10),
				BackgroundColor = UserInterface.objColorGrid
			};

			// Row map for objGridSource: 0 header, 1 UPRN, 2 address, 3 spacer, 4 separator, 5
			// Modules header with Select All, 6 separator, 7 to 14 the eight module rows at 44
			// each, and 15 takes the remaining height.
			intRow = 0;
			lblHeaderSource = UserInterface.CreateLabelHeader("Delete From", true);
			// This overload takes left, right, top and bottom, so columns 0 to 2 (exclusive) make
			// the header span both columns of one row.
			objGridSource.Children.Add(lblHeaderSource, 0, 2, intRow, intRow + 1);
			intRow++;

			lblUPRN_Source = UserInterface.CreateLabel("UPRN :", true);
			objGridSource.Children.Add(lblUPRN_Source, 0, intRow);
			entUPRN_Source = UserInterface.CreateEntryText(dblWidthUPRN, false);
			entUPRN_Source.IsEnabled = false;
			objGridSource.Children.Add(entUPRN_Source, 1, intRow);
			intRow++;

			// The shading is added to the cell before the label and entry so it is drawn behind
			// them; it marks alternate rows.
			BoxView objShading = UserInterface.CreateShading();
			objGridSource.Children.Add(objShading, 0, 2, intRow, intRow + 1);

			lblAddress_Source = UserInterface.CreateLabel("Address :", true);
			objGridSource.Children.Add(lblAddress_Source, 0, intRow);
			entAddress_Source = UserInterface.CreateEntryText(dblWidthAddress, false);
			entAddress_Source.IsEnabled = false;
			objGridSource.Children.Add(entAddress_Source, 1, intRow);
			// Advances by two to skip row 3, the 5-unit spacer, so the separator lands on row 4.
			intRow += 2;

			BoxView objSeparatorHorizontal = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparator, 1);
			objGridSource.Children.Add(objSeparatorHorizontal, 0, 2, intRow, intRow + 1);
			intRow++;

			lblHeaderOptions = UserInterface.CreateLabelHeader("Modules", true);
			objGridSource.Children.Add(lblHeaderOptions, 0, 2, intRow, intRow + 1);

			swSelectAll = UserInterface.CreateSwitch(false);
			swSelectAll.VerticalOptions = LayoutOptions.CenterAndExpand;
			swSelectAll.Toggled += swSelectAll_Toggled;
			// The switch and the "(Select All)" label share column 1 of row 5.
			objGridSource.Children.Add(swSelectAll, 1, intRow);

			lblSelectAll = UserInterface.CreateLabelEx("(Select All)", true);
			lblSelectAll.TextColor = UserInterface.objColorDralaVio;
			// Shifts the label 60 units right so it sits beside the switch instead of on top of it
			// in the same cell.
			lblSelectAll.TranslationX = 60.0;
			objGridSource.Children.Add(lblSelectAll, 1, intRow);
			intRow++;

			objSeparatorHorizontal = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 1);
			objGridSource.Children.Add(objSeparatorHorizontal, 0, 2, intRow, intRow + 1);
			intRow++;

			lblCopyPA = UserInterface.CreateLabelEx("Attributes :", true);
			objGridSource.Children.Add(lblCopyPA, 0, intRow);
			swDeletePA = UserInterface.CreateSwitch(false);
			swDeletePA.VerticalOptions = LayoutOptions.CenterAndExpand;
			objGridSource.Children.Add(swDeletePA, 1, intRow);
			intRow++;

			objShading = UserInterface.CreateShading();
			objGridSource.Children.Add(objShading, 0, 2, intRow, intRow + 1);

			lblCopyDH = UserInterface.CreateLabelEx("DH :", true);
			objGridSource.Children.Add(lblCopyDH, 0, intRow);
			swDeleteDH = UserInterface.CreateSwitch(false);
			swDeleteDH.VerticalOptions = LayoutOptions.CenterAndExpand;
			objGridSource.Children.Add(swDeleteDH, 1, intRow);
			intRow++;

			lblCopyWHQS = UserInterface.CreateLabelEx("WHQS :", true);
			objGridSource.Children.Add(lblCopyWHQS, 0, intRow);
			swDeleteWHQS = UserInterface.CreateSwitch(false);
			swDeleteWHQS.VerticalOptions = LayoutOptions.CenterAndExpand;
			objGridSource.Children.Add(swDeleteWHQS, 1, intRow);
			intRow++;

			objShading = UserInterface.CreateShading();
			objGridSource.Children.Add(objShading, 0, 2, intRow, intRow + 1);

			lblCopySHQS = UserInterface.CreateLabelEx("SHQS :", true);
			lblCopySHQS.IsEnabled = false;
			objGridSource.Children.Add(lblCopySHQS, 0, intRow);
			swDeleteSHQS = UserInterface.CreateSwitch(false);
			swDeleteSHQS.VerticalOptions = LayoutOptions.CenterAndExpand;
			swDeleteSHQS.IsEnabled = false;
			objGridSource.Children.Add(swDeleteSHQS, 1, intRow);
			intRow++;

			lblCopyEnergy = UserInterface.CreateLabelEx("Energy :", true);
			lblCopyEnergy.IsEnabled = false;
			objGridSource.Children.Add(lblCopyEnergy, 0, intRow);
			swDeleteEnergy = UserInterface.CreateSwitch(false);
			swDeleteEnergy.VerticalOptions = LayoutOptions.CenterAndExpand;
			swDeleteEnergy.IsEnabled = false;
			objGridSource.Children.Add(swDeleteEnergy, 1, intRow);
			intRow++;

			objShading = UserInterface.CreateShading();
			objGridSource.Children.Add(objShading, 0, 2, intRow, intRow + 1);

			lblCopyFRA = UserInterface.CreateLabelEx("Fire :", true);
			lblCopyFRA.IsEnabled = false;
			objGridSource.Children.Add(lblCopyFRA, 0, intRow);
			swDeleteFRA = UserInterface.CreateSwitch(false);
			swDeleteFRA.VerticalOptions = LayoutOptions.CenterAndExpand;
			swDeleteFRA.IsEnabled = false;
			objGridSource.Children.Add(swDeleteFRA, 1, intRow);
			intRow++;

			lblCopyARA = UserInterface.CreateLabelEx("Asbestos :", true);
			objGridSource.Children.Add(lblCopyARA, 0, intRow);
			swDeleteARA = UserInterface.CreateSwitch(false);
			swDeleteARA.VerticalOptions = LayoutOptions.CenterAndExpand;
			objGridSource.Children.Add(swDeleteARA, 1, intRow);
			intRow++;

			objShading = UserInterface.CreateShading();
			objGridSource.Children.Add(objShading, 0, 2, intRow, intRow + 1);

			lblCopyPhotos = UserInterface.CreateLabelEx("Photos :", true);
			lblCopyPhotos.IsEnabled = false;
			objGridSource.Children.Add(lblCopyPhotos, 0, intRow);
			swDeletePhotos = UserInterface.CreateSwitch(false);
			swDeletePhotos.VerticalOptions = LayoutOptions.CenterAndExpand;
			swDeletePhotos.IsEnabled = false;
			objGridSource.Children.Add(swDeletePhotos, 1, intRow);


			//
			// Create Footer Button Grid
			//
#pragma warning disable CS0618 // Type or member is obsolete
			objGridFooter = new Grid
			{
				VerticalOptions = LayoutOptions.Start,
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
					new RowDefinition { Height = new GridLength((double)Device.OnPlatform(44, 54, 54), GridUnitType.Absolute) },
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
					new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
				},
				BackgroundColor = UserInterface.objColorBgHeader,
				RowSpacing = (double)Device.OnPlatform(2, 2, 2),
				ColumnSpacing = (double)Device.OnPlatform(2, 3, 3),
				Padding = new Thickness((double)Device.OnPlatform(2, 3, 3), 0, 10, 0)
			};
#pragma warning restore CS0618 // Type or member is obsolete

			// Footer row 0 is a 1-unit separator across both columns; row 1 holds the button and
			// is 44 high on iOS and 54 elsewhere.
			intRow = 0;

			BoxView objNavigationSeparator = UserInterface.CreateSeparatorHorizontalNavigationButtons();
			objGridFooter.Children.Add(objNavigationSeparator, 0, 2, intRow, intRow + 1);
			intRow++;

			// The 120 width matches the footer's first column, which is also 120 wide.
			btnDelete = UserInterface.CreateButtonNav("Delete", false, 120.0);
			btnDelete.Clicked += btnDelete_OnButtonClicked;
			objGridFooter.Children.Add(btnDelete, 0, intRow);


			//
			// Create StackLayout - Content
			//
			objStackLayoutContent = new StackLayout
			{
				Children = { objGridSource },
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};

			//
			// Create ScrollViewContent
			//
			objScrollViewContent = new ScrollView
			{
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				Orientation = ScrollOrientation.Vertical,
				Content = objStackLayoutContent
			};

			//
			// Create Main Content Stack - e.g. Toolbar, Content and Buttons
			//
			objStackLayoutMain = new StackLayout
			{
				Children = { objScrollViewContent, objGridFooter },
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};


			//
			// Main for Page
			//
			this.Content = objStackLayoutMain;


			//
			// Show Data
			//
			ShowData();


			//
			// Set Page Events
			//
			bInitialized = false;
			bInitialized = true;
			SizeChanged += Page_SizeChanged;
			IsBusy = false;
		}

		//
		// Events
		//

		void Page_SizeChanged(object sender, EventArgs e)
		{
		}


		//
		// ShowData
		//

		private void ShowData()
		{
			// Values are shown in disabled entries for display only; nothing on this page writes
			// them back to objModule.
			entUPRN_Source.Text = objModule.UPRN;
			entAddress_Source.Text = objModule.FormattedAddress;
		}


		//
		// DeleteData
		//

		private async Task<bool> DeleteData()
		{

			//
			// Validate Data
			// 
			bool bCarryOn = ValidateData();
			// Confirmation is only asked when validation passes; otherwise ValidateData has
			// already shown its alert and bCarryOn stays false.
			if (bCarryOn == true)
			{
				// The user's answer replaces bCarryOn, so declining skips every deletion and the
				// method returns false.
				bCarryOn = await UserInterface.Alert_Confirm("You have Chosen to DELETE Modules from the Selected Property.", "Do you wish to Continue?", true);
			}


			//
			// Data Deletion Phase
			//
			if (bCarryOn == true)
			{

				//
				// Setup Variables
				//
				int intPropertyId = objModule.Id;
				// Filter text built from the property id; for example, Id 42 gives "PropertyId =
				// 42", which is passed to Delete along with a table name.
				string strQuery = "PropertyId = " + intPropertyId;


				if (swDeletePA.IsToggled == true)
				{
					LifespanTableAccess<EntityPropertyAttribute> objCdaPropertyAttribute = LifespanTableAccess<EntityPropertyAttribute>.Create();
					LifespanTableAccess<EntityWork> objCdaWork = LifespanTableAccess<EntityWork>.Create();

					// Work rows are found by PropertyAttributeId, so they are deleted one
					// attribute at a time while the attribute rows still exist. For example,
					// attribute ids 5 and 9 lead to Work deletes for "PropertyAttributeId = 5" and
					// "PropertyAttributeId = 9", then one PropertyAttribute delete for the
					// property.
					var listAttribute = objCdaPropertyAttribute.Find(f => f.PropertyId == intPropertyId);
					foreach (EntityPropertyAttribute objEntity in listAttribute)
					{
						objCdaWork.Delete("Work", "PropertyAttributeId = " + objEntity.Id);
					}

					// Runs after the Work loop; doing it first would leave no attributes for Find
					// to return and no Ids to match Work rows.
					objCdaPropertyAttribute.Delete("PropertyAttribute", strQuery);
				}


				//
				// Photos
				//
				if (swDeletePhotos.IsToggled == true)
				{
					LifespanTableAccess<EntityAttachment> objCdaAttachment = LifespanTableAccess<EntityAttachment>.Create();

					// Each attachment's file is removed by FileName before the Attachment rows are
					// deleted, because the file names are read from those rows.
					var listAttachment = objCdaAttachment.Find(f => f.PropertyId == intPropertyId);
					foreach (EntityAttachment objEntity in listAttachment)
					{
						UserInterface.FileDelete(objEntity.FileName);
					}

					objCdaAttachment.Delete("Attachment", strQuery);
				}



				//
				// Display Success Message
				//
				UserInterface.Alert("The Selected Modules from the Selected Property have been Successfully DELETED.", true);
			}

			// True only when validation passed and the user confirmed; the click handler uses this
			// to decide whether to refresh and leave the page.
			return bCarryOn;
		}

		private bool ValidateData()
		{

			string strMsg = "";
			bool bCarryOn = true;

			// All eight switches are checked, including the disabled ones, so any one of them
			// being on lets the deletion continue.
			if (swDeletePA.IsToggled == false && swDeleteDH.IsToggled == false && swDeleteWHQS.IsToggled == false && swDeleteSHQS.IsToggled == false && swDeleteEnergy.IsToggled == false && swDeleteFRA.IsToggled == false && swDeleteARA.IsToggled == false && swDeletePhotos.IsToggled == false)
			{
				bCarryOn = false;
				// Only this case sets a message, so the alert below always shows this text when
				// bCarryOn is false.
				strMsg = "You MUST Select at Least One Module Before Proceeding.";

			}

			if (bCarryOn == false)
			{
				UserInterface.Alert(strMsg, true);
			}

			return bCarryOn;
		}



		//
		// Button OnClick Events
		//

		protected void ShowHelp_Clicked()
		{
			UserInterface.OpenHelp();
		}

		protected void swSelectAll_Toggled(Object sender, ToggledEventArgs e)
		{
			// The master's state is read after the toggle, so turning it off also clears the four
			// switches it controls; the disabled switches keep their state.
			bool bToggled = swSelectAll.IsToggled;

			swDeletePA.IsToggled = bToggled;

			swDeleteDH.IsToggled = bToggled;
			swDeleteWHQS.IsToggled = bToggled;
			swDeleteARA.IsToggled = bToggled;
		}

		//
		// Buttons - Delete
		//

		protected async void btnDelete_OnButtonClicked(object sender, EventArgs e)
		{
#pragma warning disable
			// The page stays open when validation fails or the user declines, because DeleteData
			// then returns false.
			if (await DeleteData())
			{
				// The refresh flag is set whenever stats are shown, but the direct refresh call is
				// made only when MasterPage exists.
				if (General.AddressListShowStats == true)
				{
					General.AddressListRefresh_SelectedItem = true;
					if (UserInterface.MasterPage != null)
					{
						UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
					}
				}

				// The page is popped only after a completed deletion, returning to the previous
				// page.
				this.Navigation.PopAsync();
			}
#pragma warning restore
		}
	}
}
