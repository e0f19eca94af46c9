using System;
using System.Collections.Generic;
using System.Reflection;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.Access.Entities;
using Xamarin.Forms;

namespace DralaVio.Pages
{
    public partial class ModulePreEntry : ContentPage
    {
        public const string strClassName = "ModulePreEntry.xaml.cs";

        private const double dblWidthEntry = 300;

        private PreEntry objModule;
        private EntityPreEntry objData;

        private bool bEditMode;

        private Grid objGridContent;
        private Dictionary<PropertyInfo, View> dicFields = new Dictionary<PropertyInfo, View>();
        private ButtonEx btnSave;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            UserInterface.ModulePage = this;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            UserInterface.ModulePage = null;
        }

        public ModulePreEntry(PreEntry module)
        {
            InitializeComponent();

            this.BindingContext = module;
            this.objModule = module;
            UserInterface.ModulePage = this;

            this.Title = "Pre-Entry Assessment".ToUpper() + " (" + this.objModule.Property.FormattedAddress + ")";

            // One row per field of the entity: a switch for yes/no, a date picker for dates, an entry otherwise.
            this.objGridContent = new Grid { Padding = new Thickness(10), ColumnSpacing = 5, RowSpacing = 5, BackgroundColor = UserInterface.objColorGrid };
            this.objGridContent.Children.Add(UserInterface.CreateLabelHeader("Pre-Entry Assessment", true), 0, 2, 0, 1);
            int intRow = 1;
            foreach (PropertyInfo p in typeof(EntityPreEntry).GetProperties())
            {
                if (p.Name == "Id" || p.Name == "PropertyId" || p.Name == "LastSyncDate" || p.Name == "ModifiedOn")
                    continue;
                View v = p.PropertyType == typeof(bool) ? (View)UserInterface.CreateSwitch()
                    : p.PropertyType == typeof(DateTime) ? (View)UserInterface.CreateDatePicker(dblWidthEntry)
                    : p.PropertyType == typeof(int) ? UserInterface.CreateEntryNumeric(dblWidthEntry) : UserInterface.CreateEntryText(dblWidthEntry, false);
                this.objGridContent.Children.Add(UserInterface.CreateLabelEx(p.Name + ":", true), 0, intRow);
                this.objGridContent.Children.Add(v, 1, intRow);
                this.dicFields.Add(p, v);
                intRow += 1;
            }

            this.btnSave = UserInterface.CreateButtonNav("Save", false, 120);
            this.btnSave.Clicked += this.btnSave_OnButtonClicked;

            this.Content = new StackLayout
            {
                Children = { new ScrollView { Content = this.objGridContent, VerticalOptions = LayoutOptions.FillAndExpand }, this.btnSave },
                Orientation = StackOrientation.Vertical
            };
            this.LoadData();
        }

        private void LoadData()
        {
            this.bEditMode = this.objModule.LoadData(ref this.objData);
            this.ShowData();
        }

        private void ShowData()
        {
            foreach (var f in this.dicFields)
            {
                object value = f.Key.GetValue(this.objData);
                if (f.Value is Switch sw) sw.IsToggled = (bool)value;
                else if (f.Value is DatePicker dp) dp.Date = (DateTime)value;
                else ((Entry)f.Value).Text = Convert.ToString(value);
            }
        }

        private void SetData()
        {
            if (this.objData == null) {
                this.objData = new EntityPreEntry();
            }

            this.objData.PropertyId = this.objModule.GetPropertyId();
            foreach (var f in this.dicFields)
            {
                if (f.Value is Switch sw) f.Key.SetValue(this.objData, sw.IsToggled);
                else if (f.Value is DatePicker dp) f.Key.SetValue(this.objData, dp.Date);
                else if (f.Key.PropertyType == typeof(int)) f.Key.SetValue(this.objData, General.StringToInt(((Entry)f.Value).Text));
                else f.Key.SetValue(this.objData, ((Entry)f.Value).Text);
            }

            this.objModule.SetData(this.objData);
        }

        private void SaveData()
        {
            this.SetData();
            this.objModule.SaveData();
        }

        protected async void btnSave_OnButtonClicked(Object sender, EventArgs e)
        {
            this.SaveData();
            if (General.AddressListShowStats || General.AddressListShowSchedule) {
                General.AddressListRefresh_SelectedItem = true;
                if (UserInterface.MasterPage != null) {
                    UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                }
            }
            await this.Navigation.PopAsync();
        }
    }
}
