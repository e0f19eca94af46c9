/*
 * Drives the app end to end through a simulated device: each test signs in and downloads a project
 * through Synced, makes it active in Ready, then issues text commands (tap, answer, type, row,
 * toggle, date, back) and checks the visible items, the open dialogs and the rows stored through
 * the table access classes. The helpers read the screen back as strings: Rows gives each row's
 * text, Uprns its first " | " field, and Sheet and Menu the buttons of an action sheet, which they
 * then dismiss. Several tests switch General.SoftwareMode or seed extra lookup, attribute, work
 * and photo rows before acting, so later steps depend on that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.Pages;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace DralaVio.Tests
{
    public class AddressTests
    {
        /// <summary>
        /// UPRNs of the four addresses in the downloaded project; the tests compare lists against
        /// them in this order, so row order matters as well as membership.
        /// </summary>
        const string DW53 = "DW|00311|00053", DW55 = "DW|00311|00055", KX1 = "kx-2001", KX2 = "kx-2002";

        [Fact]
        public void ChoosingTheActiveProjectListsItsAddresses()
        {
            using var d = Synced();
            // Before a project is chosen the list is empty and the filter button shows 0; after
            // choosing, it shows the row count, 4.
            Assert.Empty(Rows(d));
            Assert.Contains(d.Host.Items, i => i.Kind == "button" && i.Text == "0");
            ChooseProject(d);
            Assert.Equal(new[] { DW53, DW55, KX1, KX2 }, Uprns(d));
            Assert.Equal(101, General.ProjectId);
            Assert.Contains(d.Host.Items, i => i.Kind == "button" && i.Text == "4");
            // A project of the same name in another group is told apart by its group.
            LifespanTableAccess<EntityLookupProjectIXDAZO>.Create().Insert(new EntityLookupProjectIXDAZO { ProjectId = 102, ProjectGroup = "Responsive Repairs", ProjectName = "Kitchens 2024", ContractorName = "RR" });
            d.Run("tap " + d.N("Settings"), "answer Change the Active Project", "answer Responsive Repairs : Kitchens 2024");
            Assert.Equal((102, "RR"), (General.ProjectId, General.ContractorName));
        }

        [Fact]
        public void OpeningAPropertyRebuildsTheDetailForIt()
        {
            using var d = Ready();
            // Opening a row makes a Main_Detail the current page, the same one UserInterface
            // holds, and records that row's property id as selected; the result of d.N on the full
            // address is not used, the call only looks the label up.
            d.Run("row " + d.N(KX1));
            Assert.IsType<Main_Detail>(d.Host.CurrentPage);
            Assert.Same(d.Host.CurrentPage, UserInterface.DetailPage);
            d.N("Flat 1, Ash Court, Northgate, NG2 7CD");
            Assert.Equal(Id(KX1), UserInterface.SelectedPropertyId);
        }

        [Fact]
        public void FilterRulesNarrowTheListAndAllAddressesClearsIt()
        {
            using var d = Ready();
            // Each case types an optional search text, applies one filter, answers the pick list
            // when the filter has one and compares the remaining UPRNs; "ALL Addresses" must then
            // bring back all four rows and empty the search entry.
            foreach (var (text, filter, pick, expected) in new[] {
                ("kx-", "Search Text (Found in UPRN)", null, new[] { KX1, KX2 }),
                ("KX-", "Search Text (Found in UPRN)", null, new string[0]),
                ("Elm", "Search Text (Found in Property Address)", null, new[] { DW53, DW55 }),
                ("", "Selected Street Name", "Elm Road", new[] { DW53, DW55 }),
                ("", "Selected Address Line (2)", "Ash Court", new[] { KX1, KX2 }),
                ("", "Selected Address Line (3)", "Northgate", new[] { DW53, DW55, KX1, KX2 }),
                ("", "Selected Postcode", "NG2 7CD", new[] { KX1, KX2 }),
                ("", "Selected Postal Region", "NG1", new[] { DW53, DW55 }) })
            {
                if (text != "") d.Run("type " + d.N("(ALL Addresses)") + " " + text);
                Filter(d, "FILTER BY : " + filter);
                if (pick != null) d.Run("answer " + pick);
                Assert.Equal(expected, Uprns(d));
                Filter(d, "FILTER BY : ALL Addresses");
                Assert.Equal(4, Uprns(d).Length);
                // The entry shows empty quotes and then its placeholder, which proves the search
                // text was cleared.
                Assert.Equal("\"\" ((ALL Addresses)...)", d.Host.Items.First(i => i.Kind == "entry").Text);
            }
            // Filters that cannot run leave exactly one alert and the list unchanged: a UPRN
            // search with no text, and a field that no address fills.
            foreach (var (filter, message) in new[] { ("Search Text (Found in UPRN)", "Search Text has NOT been Specified."),
                ("Selected Address Line (4)", "The Selected Field has No Data and Cannot be Filtered.") })
            {
                Filter(d, "FILTER BY : " + filter);
                Assert.Equal(message, Assert.IsType<AlertArguments>(d.Host.Dialogs.Single()).Message);
                d.Run("answer OK");
                Assert.Equal(4, Uprns(d).Length);
            }
            // An address with no first line or postcode still lets the street and region filters list the others.
            LifespanSimpleDatabaseAccess.Create().Execute("UPDATE Address SET Address1 = NULL, Postcode = NULL WHERE UPRN = 'kx-2002'");
            // The results are the same as in the earlier cases, so the NULL first line and
            // postcode of KX2 change neither filter.
            foreach (var (filter, pick) in new[] { ("Selected Street Name", "Elm Road"), ("Selected Postal Region", "NG1") })
            {
                Filter(d, "FILTER BY : " + filter);
                d.Run("answer " + pick);
                Assert.Equal(new[] { DW53, DW55 }, Uprns(d));
            }
        }

        [Fact]
        public void StatisticsAppointmentsAndScheduleShowAndHide()
        {
            using var d = Ready();
            // Summary details put module tags between the UPRN and the address, e.g. PE, TP and
            // BC(2) for DW53, and KB, WA and BC(1) for KX1.
            Filter(d, "Show the Property Summary Details");
            Assert.Equal($"{DW53} | PE | TP | BC(2) | 53 Elm Road, Northgate, NG1 4AB", Rows(d)[0]);
            Assert.Equal($"{KX1} | KB | WA | BC(1) | Flat 1, Ash Court, Northgate, NG2 7CD", Rows(d)[2]);
            Filter(d, "Show the Appointment Details");
            // Appointment details append the date, the session with its number and the visit
            // state; a property with no appointment ends in (NOT SCHEDULED). Rows are 96 high with
            // details and 70 once all three are hidden.
            Assert.EndsWith("NG1 4AB | Mon, 13/05/2024, Am (0) | Not Visited", Rows(d)[0]);
            Assert.EndsWith("NG1 4AB | (NOT SCHEDULED)", Rows(d)[1]);
            Assert.Equal(96, d.Host.Items.First(i => i.Kind == "row").List.RowHeight);
            // The schedule keeps only the properties that have appointments, DW53 and KX1.
            Filter(d, "Show the Appointments Schedule");
            Assert.Equal(new[] { DW53, KX1 }, Uprns(d));
            Filter(d, "Hide the Appointments Schedule");
            Filter(d, "Hide the Appointment Details");
            Filter(d, "Hide the Property Summary Details");
            Assert.Equal($"{DW55} | 55 Elm Road, Northgate, NG1 4AB", Rows(d)[1]);
            Assert.Equal(70, d.Host.Items.First(i => i.Kind == "row").List.RowHeight);
        }

        [Fact]
        public void StatusBarShowsWhatIsStoredAndTheSafeguardBanner()
        {
            using var d = Ready();
            d.Run("row " + d.N(DW53));
            // For DW53 only the labels of its stored modules (PE, TP and BC(2)) take the pass
            // colour.
            Assert.Equal(new[] { true, true, false, false, false, true, false, false },
                new[] { "PE", "TP", "KB", "WA", "DA", "BC(2)", "PI", "Photos" }.Select(t => Status(d, t).TextColor == UserInterface.objColorPass));
            Assert.Null(d.Host.Find("Do Not Visit Alone"));
            d.Run("tap 1");
            d.Run("row " + d.N(DW55));
            // DW55 has BC in the fail colour and shows the "Do Not Visit Alone" banner, which DW53
            // lacks.
            Assert.Equal(UserInterface.objColorFail, Status(d, "BC").TextColor);
            d.N("Do Not Visit Alone");
        }

        [Fact]
        public void PhotographsShowAndHide()
        {
            using var d = Ready();
            int id = Id(DW53);
            string file = Path.Combine(d.Root, "roof.png");
            // A blank 40x30 PNG is written, so one attachment has a real file while the other
            // points to a missing path.
            using (var bmp = new SKBitmap(40, 30)) File.WriteAllBytes(file, SKImage.FromBitmap(bmp).Encode().ToArray());
            var photos = LifespanTableAccess<EntityAttachment>.Create();
            photos.Insert(new EntityAttachment { PropertyId = id, FileName = file, Description = "Roof", AttachmentType = "Project - Building Components" });
            photos.Insert(new EntityAttachment { PropertyId = id, FileName = file + ".gone", Description = "Boiler", AttachmentType = "Project - White Goods" });
            d.Run("row " + d.N(DW53));
            // Photos are grouped by the text after "Project - ", with a group label followed by
            // each description; the missing file shows "Photograph NOT Found" instead of an image,
            // so only one image item appears.
            Assert.Equal(new[] { "White Goods", "Boiler", "Photograph NOT Found", "Schedule of Rates (Building Component)", "Roof" }, Photos(d));
            Assert.Single(d.Host.Items, i => i.Kind == "image");
            // Hiding empties the strip and renames the button with the count, Photos(2); showing
            // again restores all five labels.
            d.Run("tap " + d.N("Show ALL Photos"), "answer Hide ALL Photos");
            Assert.Empty(Photos(d));
            d.N("Photos(2)");
            d.Run("tap " + d.N("Hide ALL Photos"), "answer Show ALL Photos (2)");
            Assert.Equal(5, Photos(d).Length);
        }

        /// <summary>
        /// The surveyor gets every residence module, a divider, a Contractor entry marked (X) and
        /// all four stages; the inspector gets only pre-entry, the divider and stage 2, with
        /// PROGRAMME disabled. QUALITY and HEALTH &amp; SAFETY are disabled for both users.
        /// </summary>
        [Theory]
        [InlineData("surveyor", "surveyor1", true, "(√) Pre-Entry Assessment|(√) Tenant's Profile Assessment|(√) Tenant's Preferences (Kitchen and Bathroom)|(√) Tenant's White Appliances Assessment|(√) Disabled Adaptations Referral|────────────────────────────|(X) Contractor", "(√) STAGE 1|(√) STAGE 2|(√) STAGE 3|(√) STAGE 4")]
        [InlineData("inspector", "inspector1", false, "(√) Pre-Entry Assessment|────────────────────────────", "(√) STAGE 2")]
        public void ModuleButtonsOfferOnlyTheUsersModules(string user, string password, bool programme, string residence, string sor)
        {
            using var d = Ready(user, password);
            d.Run("row " + d.N(DW53));
            Assert.Equal(programme, ((Button)d.Host.Find("PROGRAMME").Target).IsEnabled);
            Assert.False(((Button)d.Host.Find("QUALITY").Target).IsEnabled);
            Assert.False(((Button)d.Host.Find("HEALTH & SAFETY").Target).IsEnabled);
            Assert.Equal(residence.Split('|'), Sheet(d, "RESIDENCE"));
            Assert.Equal(sor.Split('|'), Sheet(d, "SCHEDULE OF RATES"));
        }

        [Fact]
        public void EachOfferedModulePageOpens()
        {
            using var d = Ready();
            d.Run("row " + d.N(DW53));
            var opened = new List<string>();
            // From RESIDENCE only the options marked (√) are opened, but every SCHEDULE OF RATES
            // option is. Any page other than Main_Detail is left with back, so the next tap starts
            // from the detail.
            foreach (var (button, option) in Sheet(d, "RESIDENCE").Where(o => o.StartsWith("(√)")).Select(o => ("RESIDENCE", o))
                     .Concat(Sheet(d, "SCHEDULE OF RATES").Select(o => ("SCHEDULE OF RATES", o))))
            {
                d.Run("tap " + d.N(button), "answer " + option);
                opened.Add(d.Host.CurrentPage.GetType().Name);
                if (!(d.Host.CurrentPage is Main_Detail)) d.Run("back");
            }
            // All four stages open the same ModuleWorkIXDAZOPage type.
            Assert.Equal(new[] { "ModulePreEntry", "ModuleTenantProfile", "ModuleTenantChoiceKB", "ModuleWhiteGoods", "ModuleDisabledAdaptations",
                "ModuleWorkIXDAZOPage", "ModuleWorkIXDAZOPage", "ModuleWorkIXDAZOPage", "ModuleWorkIXDAZOPage" }, opened);
        }

        [Fact]
        public void AppointmentEditorSavesAndDeletes()
        {
            using var d = Ready();
            Filter(d, "Show the Appointment Details");
            Appointment(d, DW53, "Update the Appointment Details");
            // Sets the date, session PM, number 3 and the visited switch, then checks both the
            // stored record and the row, which keeps its (selected) mark.
            d.Run("date " + Kind(d, "date") + " 2024-06-03", "tap " + d.N("Am"), "answer PM", "type " + d.N("\"0\"") + " 3", "toggle " + Kind(d, "switch"), "tap " + d.N("Save"));
            int dw53 = Id(DW53), dw55 = Id(DW55);
            var a = LifespanTableAccess<EntityAppointment>.Create().Find(x => x.PropertyId == dw53).Single();
            Assert.Equal((new DateTime(2024, 6, 3), "PM", 3, true), (a.AppointmentDate, a.AmPm, a.AmPmNumber, a.Visited));
            Assert.EndsWith("Mon, 03/06/2024, PM (3) | Visited (selected)", Rows(d)[0]);
            Appointment(d, DW55, "Update the Appointment Details");
            d.Run("tap " + d.N("Save"));
            // Saving DW55 with no session recorded gives an alert starting IMPORTANT; after AM and
            // number 2 are chosen, the save goes through.
            Assert.StartsWith("IMPORTANT", ((AlertArguments)d.Host.Dialogs.Single()).Message);
            d.Run("answer OK", "tap " + d.N("(NOT RECORDED)"), "answer AM", "type " + d.N("\"0\"") + " 2", "tap " + d.N("Save"));
            Assert.Equal(("AM", 2), LifespanTableAccess<EntityAppointment>.Create().Find(x => x.PropertyId == dw55).Select(x => (x.AmPm, x.AmPmNumber)).Single());
            // After Yes, only the appointments of DW53 and KX1 remain, and DW55's row reads (NOT
            // SCHEDULED) again.
            Appointment(d, DW55, "Delete the Appointment Details");
            d.Run("answer Yes");
            Assert.Equal(new[] { dw53, Id(KX1) }, LifespanTableAccess<EntityAppointment>.Create().GetAll().Select(x => x.PropertyId).OrderBy(x => x));
            Assert.EndsWith("(NOT SCHEDULED) (selected)", Rows(d)[1]);
        }

        [Fact]
        public void PropertyMenuDependsOnTheSoftwareModeAndSelection()
        {
            using var d = Ready();
            // Menu taps Property Details and returns the action sheet's buttons joined by "|", or
            // "" when no sheet opens; the sheet is closed with back so the next call starts clean.
            string Menu()
            {
                d.Run("tap " + d.N("Property Details"));
                var sheet = d.Host.Dialogs.OfType<ActionSheetArguments>().SingleOrDefault();
                if (sheet != null) d.Run("back");
                return sheet == null ? "" : string.Join("|", sheet.Buttons);
            }
            // In the mode that Ready leaves, the menu gives nothing. Commercial mode offers
            // creation; a selected property adds the edit, delete, copy, validate and appointment
            // entries; HousingProject mode keeps only the appointment entries.
            Assert.Equal("", Menu());
            General.SoftwareMode = General.strSoftwareMode_Commercial;
            Assert.Equal("Create a New Property", Menu());
            d.Run("row " + d.N(DW53));
            d.Run("tap 1");
            Assert.Equal("Create a New Property|Edit the Selected Property|Delete the Selected Property|Delete Modules from the Selected Property|Copy the Selected Property|Validate the Selected Property|────────────────────────────|Update the Appointment Details|Delete the Appointment Details", Menu());
            General.SoftwareMode = General.strSoftwareMode_HousingProject;
            Assert.Equal("Update the Appointment Details|Delete the Appointment Details", Menu());
        }

        [Fact]
        public void CreatesAndEditsAPropertyWithItsSurveyDetails()
        {
            using var d = Ready(commercial: true);
            Filter(d, "Show the Property Summary Details");          // before any property is opened
            d.Run("tap " + d.N("Property Details"), "answer Create a New Property");
            // Saving the empty form raises an alert, and after OK nothing has been stored: the
            // project still holds 4 addresses.
            d.Run("tap " + d.N("Save"), "answer OK");
            Assert.Equal(4, LifespanTableAccess<EntityAddress>.Create().Count("Address", "ProjectId = 101"));
            // Type fills the item numbered one past each label, so each label text must match as
            // it appears on the form.
            Type(d, "*Unique Property", "NEW-1"); Type(d, "*Address Line (1)", "9 Pine Close"); Type(d, "Address Line (3)", "Westfield");
            Type(d, "*Postcode", "WF1 1AA"); Type(d, "*Consultant", "Cara Bell"); Type(d, "*Surveyor's", "Dan Frost");
            d.Run("tap " + d.N("(NOT RECORDED)"), "answer Full Survey", "tap " + d.N("Save"));
            Assert.Equal("NEW-1 | 9 Pine Close, Westfield, WF1 1AA", Rows(d)[4]);
            int id = Id("NEW-1");
            // Saving stores three attributes, read in attribute id order: today's date and the two
            // names. The survey type becomes a location row, id 1 for Full Survey and id 3 for
            // Sample Survey.
            Assert.Equal(new[] { DateTime.Today.ToString("dd/MM/yyyy"), "Cara Bell", "Dan Frost" }, Attributes(id).Values);
            Assert.Equal(1, LifespanTableAccess<EntityPropertyLocation>.Create().Find(p => p.Property_Id == id).Single().Location_Id);
            d.Run("row " + d.N("NEW-1"), "tap 1", "tap " + d.N("Property Details"), "answer Edit the Selected Property");
            Type(d, "*Address Line (1)", "11 Pine Close"); Type(d, "*Surveyor's", "Eve Stone");
            d.Run("tap " + d.N("Full Survey"), "answer Sample Survey", "tap " + d.N("Save"));
            Filter(d, "FILTER BY : ALL Addresses");
            Assert.Equal("NEW-1 | 11 Pine Close, Westfield, WF1 1AA", Rows(d)[4]);
            Assert.Equal("Eve Stone", Attributes(id)["Surveyor Name"]);
            Assert.Equal(3, LifespanTableAccess<EntityPropertyLocation>.Create().Find(p => p.Property_Id == id).Single().Location_Id);
        }

        [Fact]
        public void DeletingAPropertyRemovesItAndItsModulesOnly()
        {
            using var d = Ready(commercial: true);
            // SeedModules gives DW53 attributes, works, a location and a photo file, and gives
            // DW55 its own rows. Deleting DW53 must remove all of these, its file and its
            // appointment, while DW55's rows, the rate-13 work and KX1's appointment stay.
            string file = SeedModules(d);
            d.Run("row " + d.N(DW53), "tap 1", "tap " + d.N("Property Details"), "answer Delete the Selected Property", "answer Yes");
            Assert.Equal(new[] { DW55, KX1, KX2 }, Uprns(d));
            Assert.False(File.Exists(file));
            Assert.Equal(new[] { Id(DW55) }, LifespanTableAccess<EntityPropertyAttribute>.Create().GetAll().Select(p => p.PropertyId));
            Assert.Equal(new[] { 13 }, LifespanTableAccess<EntityWork>.Create().GetAll().Select(w => w.RateId));
            Assert.Equal(new[] { Id(DW55) }, LifespanTableAccess<EntityPropertyLocation>.Create().GetAll().Select(p => p.Property_Id));
            Assert.Empty(LifespanTableAccess<EntityAttachment>.Create().GetAll());
            Assert.Equal(new[] { Id(KX1) }, LifespanTableAccess<EntityAppointment>.Create().GetAll().Select(a => a.PropertyId));
        }

        [Fact]
        public void DeletePageRemovesTheAttributesAndWorksOfThatPropertyOnly()
        {
            using var d = Ready(commercial: true);
            string file = SeedModules(d);
            d.Run("row " + d.N(DW53), "tap 1", "tap " + d.N("Property Details"), "answer Delete Modules from the Selected Property");
            d.Run("tap " + d.N("Delete"));
            Assert.Equal("You MUST Select at Least One Module Before Proceeding.", ((AlertArguments)d.Host.Dialogs.Single()).Message);
            // After the toggle one place before "(Select All)" and two confirmations, the page is
            // Main_Master again. DW53's attributes and works are gone, but its photo file and both
            // location rows stay.
            d.Run("answer OK", "toggle " + (d.N("(Select All)") - 1), "tap " + d.N("Delete"), "answer Yes", "answer OK");
            Assert.IsType<Main_Master>(d.Host.CurrentPage);
            Assert.Equal(new[] { Id(DW55) }, LifespanTableAccess<EntityPropertyAttribute>.Create().GetAll().Select(p => p.PropertyId));
            Assert.Equal(new[] { 13 }, LifespanTableAccess<EntityWork>.Create().GetAll().Select(w => w.RateId));
            Assert.True(File.Exists(file));
            Assert.Equal(2, LifespanTableAccess<EntityPropertyLocation>.Create().GetAll().Count);
        }

        [Fact]
        public void CopyPageClonesCloneableAttributesAndWorksIntoTheTargets()
        {
            using var d = Ready(commercial: true);
            SeedModules(d);
            d.Run("row " + d.N(DW53), "tap 1", "tap " + d.N("Property Details"), "answer Copy the Selected Property");
            // The switch after "Attributes :" and the switches after the DW55 and KX1 rows pick
            // what to copy and which targets receive it.
            d.Run("toggle " + (d.N("Attributes :") + 1));
            d.Run("toggle " + (d.N(DW55) + 1), "toggle " + (d.N(KX1) + 1), "tap " + d.N("Save"), "answer Yes", "answer OK");
            var pa = LifespanTableAccess<EntityPropertyAttribute>.Create().GetAll();
            var works = LifespanTableAccess<EntityWork>.Create().GetAll();
            string Of(int property) => string.Join(",", pa.Where(p => p.PropertyId == property).OrderBy(p => p.AttributeId)
                .Select(p => p.AttributeId + "=" + p.Value + string.Concat(works.Where(w => w.PropertyAttributeId == p.Id).Select(w => "/" + w.RateId + "x" + w.Quantity))));
            // Only cloneable Roof Covering, with its 40-unit rate-11 work, is copied, and it
            // replaces DW55's own Tile row; each target also gains attribute 5 holding the source
            // UPRN. That makes 4 works: the source's two plus one for each target.
            Assert.Equal("3=Dan Frost,6=Slate/11x40,7=Oak/12x1", Of(Id(DW53)));
            Assert.Equal("5=" + DW53 + ",6=Slate/11x40", Of(Id(DW55)));
            Assert.Equal("5=" + DW53 + ",6=Slate/11x40", Of(Id(KX1)));
            Assert.Empty(pa.Where(p => p.PropertyId == Id(KX2)));
            Assert.Equal(4, works.Count);
            // Properties 2 and 3 both end at location 2, so the copy overwrote DW55's location 3
            // and added one for KX1.
            Assert.Equal(new[] { (1, 1), (2, 2), (3, 2) }, LifespanTableAccess<EntityPropertyLocation>.Create().GetAll().Select(p => (p.Property_Id, p.Location_Id)).OrderBy(p => p));
        }

        // Signs in, downloads "Kitchens 2024" through the Sync page and returns to the address list.
        static Device Synced(string user = "surveyor", string password = "surveyor1")
        {
            var d = new Device();
            d.Boot();
            // Items 5 and 7 take the user name and password and item 8 is tapped to sign in; the
            // wait lets sign-in finish before any dialog is read.
            d.Run("type 5 " + user, "type 7 " + password, "tap 8", "wait 1000");
            while (d.Host.Dialogs.Count > 0) d.Run(d.Host.Dialogs.Last() is AlertArguments { Accept: "Yes" } ? "answer No" : "answer OK");
            d.Run("tap 1");
            d.Run("tap " + d.N("Sync"), "tap 1");
            d.Run("row " + d.N("Kitchens 2024"), "back");
            // Sync Project is confirmed and waited on; then the last item reading Finished is
            // tapped, because earlier items may carry the same text.
            d.Run("tap " + d.N("Sync Project"), "answer Yes", "wait 2000", "answer Ok");
            d.Run("tap " + d.Host.Items.Last(i => i.Text == "Finished").Number, "back", "tap 1");
            return d;
        }

        static void ChooseProject(Device d) =>
            d.Run("tap " + d.N("Settings"), "answer Change the Active Project", "answer Planned Works : Kitchens 2024");

        static Device Ready(string user = "surveyor", string password = "surveyor1", bool commercial = false)
        {
            var d = Synced(user, password);
            if (commercial) General.SoftwareMode = General.strSoftwareMode_Commercial;
            ChooseProject(d);
            return d;
        }

        // DW53: a mandatory, a cloneable and a non-cloneable attribute (the last two with works), a survey type and a
        // photo file; DW55: its own roof attribute and work and another survey type.
        static string SeedModules(Device d)
        {
            // Attribute 6 is cloneable and 7 is not; attribute 3 gets no lookup row here, and a
            // rate of 0 means no work row is added.
            LifespanTableAccess<EntityLookupAttribute>.Create().Insert(new EntityLookupAttribute { Id = 6, Name = "Roof Covering", IsCloneable = true, IsMobile = true });
            LifespanTableAccess<EntityLookupAttribute>.Create().Insert(new EntityLookupAttribute { Id = 7, Name = "Kitchen Units", IsMobile = true });
            int p1 = Id(DW53), p2 = Id(DW55);
            foreach (var (property, attribute, value, rate, quantity) in new[] { (p1, 6, "Slate", 11, 40), (p1, 7, "Oak", 12, 1), (p1, 3, "Dan Frost", 0, 0), (p2, 6, "Tile", 13, 5) })
            {
                // Only attribute 6 gets a location text; the work row links to pa.Id as the insert
                // sets it.
                var pa = new EntityPropertyAttribute { PropertyId = property, AttributeId = attribute, Location = attribute == 6 ? "Main Roof" : "", Value = value };
                LifespanTableAccess<EntityPropertyAttribute>.Create().Insert(pa);
                if (rate > 0) LifespanTableAccess<EntityWork>.Create().Insert(new EntityWork { RateId = rate, PropertyAttributeId = pa.Id, Quantity = quantity });
            }
            LifespanTableAccess<EntityPropertyLocation>.Create().Insert(new EntityPropertyLocation { Property_Id = p1, Location_Id = 1 });
            LifespanTableAccess<EntityPropertyLocation>.Create().Insert(new EntityPropertyLocation { Property_Id = p2, Location_Id = 3 });
            string file = Path.Combine(d.Root, "p1.jpg");
            File.WriteAllBytes(file, new byte[] { 1 });
            LifespanTableAccess<EntityAttachment>.Create().Insert(new EntityAttachment { PropertyId = p1, FileName = file, AttachmentType = "Project - Building Components" });
            return file;
        }

        /// <summary>
        /// Single throws unless exactly one address has the UPRN, so a duplicate or missing address
        /// fails the test at this point.
        /// </summary>
        static int Id(string uprn) => LifespanTableAccess<EntityAddress>.Create().Find(a => a.UPRN == uprn).Single().Id;

        static Dictionary<string, string> Attributes(int property)
        {
            var names = LifespanTableAccess<EntityLookupAttribute>.Create().GetAll().ToDictionary(a => a.Id, a => a.Name);
            // Keys are attribute names in attribute id order, which the Values comparison relies
            // on; two attributes with the same name would make ToDictionary throw.
            return LifespanTableAccess<EntityPropertyAttribute>.Create().Find(p => p.PropertyId == property).OrderBy(p => p.AttributeId).ToDictionary(p => names[p.AttributeId], p => p.Value);
        }

        static string[] Rows(Device d) => d.Host.Items.Where(i => i.Kind == "row").Select(i => i.Text).ToArray();
        /// <summary>
        /// Splitting on " | " with its spaces keeps the bars inside a UPRN: "DW|00311|00053 | 53
        /// Elm Road, …" gives "DW|00311|00053".
        /// </summary>
        static string[] Uprns(Device d) => Rows(d).Select(r => r.Split(" | ")[0]).ToArray();
        /// <summary>
        /// The filter button is the first button whose text parses as a number, namely the row
        /// count.
        /// </summary>
        static void Filter(Device d, string option) => d.Run("tap " + d.Host.Items.First(i => i.Kind == "button" && int.TryParse(i.Text, out _)).Number, "answer " + option);
        static int Kind(Device d, string kind) => d.Host.Items.First(i => i.Kind == kind).Number;
        /// <summary>
        /// Status labels show their text followed by " (tap)".
        /// </summary>
        static Label Status(Device d, string text) => (Label)d.Host.Items.First(i => i.Text == text + " (tap)").Target;
        static void Type(Device d, string label, string text) => d.Run("type " + (d.N(label) + 1) + " " + text);

        static string[] Sheet(Device d, string button)
        {
            d.Run("tap " + d.N(button));
            // The cast assumes the only open dialog is an action sheet and throws otherwise.
            var sheet = (ActionSheetArguments)d.Host.Dialogs.Single();
            d.Run("back");
            return sheet.Buttons.ToArray();
        }

        static void Appointment(Device d, string uprn, string action)
        {
            // Goes back to the list first when the current page is not Main_Master, then opens the
            // row and its property menu.
            if (!(d.Host.CurrentPage is Main_Master)) d.Run("tap 1");
            d.Run("row " + d.N(uprn), "tap 1", "tap " + d.N("Property Details"), "answer " + action);
        }

        // Photo strip labels: what sits between the photo filter button and the status bar.
        static string[] Photos(Device d)
        {
            var items = d.Host.Items.ToList();
            // With the photo button at index 10 and "PE (tap)" at 16, indices 11 to 15 are kept.
            // If no photo button is found, FindIndex gives -1, so from is 0 and the strip is read
            // from the first item.
            int from = items.FindIndex(i => i.Text.EndsWith("ALL Photos")) + 1, to = items.FindIndex(i => i.Text == "PE (tap)");
            return items.Skip(from).Take(to - from).Where(i => i.Kind == "label").Select(i => i.Text.Replace(" (tap)", "")).ToArray();
        }
    }
}
