/*
 * Builds an edit form by reflection over the public properties of entity type T, one labelled row
 * per property, and connects it to a module through three delegates: load, set and save. The
 * constructor lays out the grid, records each property's view in dicFields, then loads the entity
 * and shows its values. Saving copies the views back into the entity, hands it to the set
 * delegate, calls the save delegate, refreshes the address list's selected item when needed and
 * pops the page. ModulePreEntry and ModuleTenantProfile supply the delegates from their modules.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.Access.Entities;
using Xamarin.Forms;

namespace DralaVio.Pages
{
    /// <summary>
    /// A module page that edits every field of its module's entity (the Pre-Entry and Tenant Profile pages).
    /// </summary>
    public class ModuleFormPage<T> : ContentPage where T : EntityBase, new()
    {
        /// <summary>
        /// Width of text, numeric and date fields.
        /// </summary>
        private const double dblWidthEntry = 300;

        /// <summary>
        /// Returns the entity to edit; may return null, in which case SetData creates a new T.
        /// </summary>
        private readonly Func<T> fnLoad;
        private readonly Action<T> fnSet;
        private readonly Action fnSave;
        private T objData;

        private Grid objGridContent;
        /// <summary>
        /// Pairs each edited property with its view; ShowData and SetData walk this map to move
        /// values each way.
        /// </summary>
        private Dictionary<PropertyInfo, View> dicFields = new Dictionary<PropertyInfo, View>();
        private ButtonEx btnSave;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // UserInterface.ModulePage points at this page while it is visible and is cleared when
            // it disappears.
            UserInterface.ModulePage = this;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            UserInterface.ModulePage = null;
        }

        public ModuleFormPage(ModuleBase module, string strTitle, Func<T> load, Action<T> set, Action save)
        {
            this.BindingContext = module;
            this.fnLoad = load;
            this.fnSet = set;
            this.fnSave = save;
            UserInterface.ModulePage = this;

            // Reads module.Property, so the module needs a property before the page is built.
            this.Title = strTitle.ToUpper() + " (" + module.Property.FormattedAddress + ")";

            // One row per field of the entity: a switch for yes/no, a date picker for dates, an entry otherwise.
            this.objGridContent = new Grid { Padding = new Thickness(10), ColumnSpacing = 5, RowSpacing = 5, BackgroundColor = UserInterface.objColorGrid };
            // The header spans two columns of row 0, so field rows start at 1.
            this.objGridContent.Children.Add(UserInterface.CreateLabelHeader(strTitle, true), 0, 2, 0, 1);
            int intRow = 1;
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // Keys and timestamps are not edited; the subclasses' set delegates fill
                // PropertyId instead.
                if (p.Name == "Id" || p.Name == "PropertyId" || p.Name == "LastSyncDate" || p.Name == "ModifiedOn")
                    continue;
                // Anything that is not bool, DateTime or int gets a plain text entry.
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
            this.objData = this.fnLoad();
            this.ShowData();
        }

        private void ShowData()
        {
            foreach (var f in this.dicFields)
            {
                object value = f.Key.GetValue(this.objData);
                // Switch and date values are cast directly and need non-null values;
                // Convert.ToString turns null into an empty string for entries.
                if (f.Value is Switch sw) sw.IsToggled = (bool)value;
                else if (f.Value is DatePicker dp) dp.Date = (DateTime)value;
                else ((Entry)f.Value).Text = Convert.ToString(value);
            }
        }

        private void SetData()
        {
            if (this.objData == null) {
                // Used when the load delegate returned null; its DateTime fields then start with a
                // zero time of day.
                this.objData = new T();
            }

            foreach (var f in this.dicFields)
            {
                if (f.Value is Switch sw) f.Key.SetValue(this.objData, sw.IsToggled);
                else if (f.Value is DatePicker dp) f.Key.SetValue(this.objData, dp.Date + ((DateTime)f.Key.GetValue(this.objData)).TimeOfDay);
                else if (f.Key.PropertyType == typeof(int)) f.Key.SetValue(this.objData, General.StringToInt(((Entry)f.Value).Text));
                else f.Key.SetValue(this.objData, ((Entry)f.Value).Text);
            }

            // Hands the filled entity to the module before anything is saved.
            this.fnSet(this.objData);
        }

        private void SaveData()
        {
            this.SetData();
            // Save runs after set, so the module saves the values just copied from the form.
            this.fnSave();
        }

        protected async void btnSave_OnButtonClicked(Object sender, EventArgs e)
        {
            this.SaveData();
            // The refresh flag is set whenever stats or schedule are shown, even when no master
            // page exists to refresh now.
            if (General.AddressListShowStats || General.AddressListShowSchedule) {
                General.AddressListRefresh_SelectedItem = true;
                if (UserInterface.MasterPage != null) {
                    UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                }
            }
            await this.Navigation.PopAsync();
        }
    }

    public class ModulePreEntry : ModuleFormPage<EntityPreEntry>
    {
        public const string strClassName = "ModulePreEntry.cs";

        /// <summary>
        /// The load delegate passes null by reference to module.LoadData and returns what it leaves
        /// there; the set delegate stamps PropertyId from the module first.
        /// </summary>
        public ModulePreEntry(PreEntry module)
            : base(module, "Pre-Entry Assessment", () => { EntityPreEntry objData = null; module.LoadData(ref objData); return objData; },
                   objData => { objData.PropertyId = module.GetPropertyId(); module.SetData(objData); }, module.SaveData)
        {
        }
    }

    public class ModuleTenantProfile : ModuleFormPage<EntityTenantProfile>
    {
        public const string strClassName = "ModuleTenantProfile.cs";

        /// <summary>
        /// Same wiring as ModulePreEntry, for the tenant profile entity.
        /// </summary>
        public ModuleTenantProfile(TenantProfile module)
            : base(module, "Tenant Profile", () => { EntityTenantProfile objData = null; module.LoadData(ref objData); return objData; },
                   objData => { objData.PropertyId = module.GetPropertyId(); module.SetData(objData); }, module.SaveData)
        {
        }
    }
}
