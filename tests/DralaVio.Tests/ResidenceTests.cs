/*
 * Tests of the residence module pages that run against a device copied from one shared template
 * that has already signed in and downloaded "Kitchens 2024". Each test uses Open to boot the copy,
 * select a property and open a module. It then drives the page with numbered host commands, saves,
 * reopens the module through Reopen and checks both the screen and the stored entity row. Screen
 * items are found by their text: a field's label shows as "<label> (tap)", and its value or
 * control follows it at the next item number. The small helpers at the end turn those texts into
 * the numbers that "tap", "type", "sign" and similar commands take. SaveFails checks the
 * required-fields alert and reads which part the page jumped to.
 */
using System.IO;
using System.Linq;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.Pages;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace DralaVio.Tests
{
    // The residence module pages, opened from Main_Detail's RESIDENCE menu for a property of the downloaded "Kitchens 2024".
    public class ResidenceTests
    {
        /// <summary>
        /// UPRNs of properties in the downloaded project; Open selects the property by this text,
        /// and Row and Id look up its Address row by it.
        /// </summary>
        const string KX1 = "kx-2001", KX2 = "kx-2002", DW53 = "DW|00311|00053";
        const string KB = "Tenant's Preferences (Kitchen and Bathroom)", WG = "Tenant's White Appliances Assessment";
        /// <summary>
        /// The required-fields alert message, compared exactly, spelling included, by SaveFails and
        /// the referral tests.
        /// </summary>
        const string DA = "Disabled Adaptations Referral", Required = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";

        [Fact]
        public void KitchenAndBathroomPreferencesAreSavedAndReloaded()
        {
            // Disposing the device at the end of the test disposes its host and its housing API
            // server.
            using var d = Open(KX2, KB);
            Type(d, "*Assessor's Name:", "Sam Ward");
            Type(d, "*Tenant's Name:", "Ann Tenant");
            Type(d, "*Telephone Number:", "01234 567890");
            // Each pair taps the part's navigation button and then the labelled picture of the
            // wanted choice on that part's page.
            foreach (var (part, choice) in new[] { ("Part 1", "Maple"), ("Part 2", "Patmos"), ("Part 3", "Satin Arched"), ("Part 4", "Magnolia"),
                                                   ("Part 5", "Bone"), ("Part 6", "Barley"), ("Part 7", "Reef") })
                { d.Run("tap " + B(d, part)); d.Run("tap " + L(d, choice)); }
            d.Run("tap " + B(d, "Review"));
            Assert.Equal("Magnolia", Choice(d, "Paint (Kitchen)"));               // a bathroom pick also picks the kitchen's
            // The item numbered one before the "Flooring (Kitchen) (tap)" caption is taken here as
            // the review picture for that category.
            d.Run("tap " + (L(d, "Flooring (Kitchen)") - 1));                     // tapping a review picture opens its part
            Assert.NotNull(d.Host.Find("PART 5 : Flooring (Kitchen)"));
            // "Black (tap)" may appear more than once on the part page, so the last one is taken;
            // the assertion below confirms that it set the kitchen flooring.
            d.Run("tap " + d.Host.Items.Last(i => i.Text == "Black (tap)").Number); // and a pick there goes back to the review
            Assert.Equal("Black", Choice(d, "Flooring (Kitchen)"));
            d.Run("tap " + B(d, "Finish"));
            // Signs the first signature pad and saves; a successful save returns to Main_Detail,
            // which the next assertion checks.
            d.Run("sign " + Kind(d, "signature"), "tap " + B(d, "Save"));
            Assert.IsType<Main_Detail>(d.Host.CurrentPage);

            Reopen(d, KB);
            d.Run("tap " + B(d, "Review"));
            // Ten values for seven parts: the Part 4 bathroom paint also set the kitchen paint
            // (Magnolia twice), and the Part 6 tiles show for both rooms (Barley twice). Kitchen
            // flooring is Black because it was changed on the review, while bathroom flooring
            // keeps Bone.
            Assert.Equal("Maple,Patmos,Satin Arched,Magnolia,Magnolia,Bone,Black,Barley,Barley,Reef",
                string.Join(",", new[] { "Facias", "Worktops", "Handles", "Paint (Bathroom)", "Paint (Kitchen)", "Flooring (Bathroom)",
                    "Flooring (Kitchen)", "Tiles (Bathroom)", "Tiles (Kitchen)", "Wet Room Flooring" }.Select(c => Choice(d, c))));
            // Row reads back the single stored preferences row for this property.
            var row = Row<EntityTenantChoiceKB>(KX2);
            // The stored values are choice ids rather than the names shown on screen.
            Assert.Equal((2, 2, 3, 4, 5, 1), (row.FaciasChoiceId, row.WorktopsChoiceId, row.HandlesChoiceId, row.PaintKitchenChoiceId, row.FlooringKitchenChoiceId, row.TilesBathroomChoiceId));
            d.Run("tap " + B(d, "Finish"));
            // The Finish page shows the signature saved on the previous visit; its file name is
            // built from the form, the pad and the UPRN.
            Assert.EndsWith("KitchenBathroomPreferences_TenantsSignature_kx-2002.png", d.Host.Items.Single(i => i.Kind == "image").Text);
            // SkiaSharp reads the saved signature file's header to confirm that it is encoded as
            // PNG.
            Assert.Equal(SKEncodedImageFormat.Png, SKCodec.Create(row.TenantSignatureFilename).EncodedFormat);
            // The key is the application property under which this page stores its font-size
            // setting.
            SettingsAndHelp(d, "TenantChoiceKB_LargeText");
            d.Run("tap " + B(d, "CLEAR SIGNATURE"));                               // a cleared signature must be signed again
            // With the signature cleared, the save fails and opens the FINISH part, where the pad
            // is.
            Assert.Equal("FINISH", SaveFails(d));
        }

        [Fact]
        public void DownloadedPreferencesShowTheChoicesTheServerNamed()
        {
            // KX1 is a property whose preferences come from the downloaded data, so nothing is
            // entered before the review.
            using var d = Open(KX1, KB);
            d.Run("tap " + B(d, "Review"));
            Assert.Equal(("Maple", "Patmos", "Satin Arched", "Magnolia", "Bone", "Barley"), (Choice(d, "Facias"), Choice(d, "Worktops"),
                Choice(d, "Handles"), Choice(d, "Paint (Kitchen)"), Choice(d, "Flooring (Kitchen)"), Choice(d, "Tiles (Kitchen)")));
        }

        [Fact]
        public void PreferencesSaveOpensTheFirstIncompletePartAndNeedsKitchenChoicesOnlyWhenAKitchenIsRequired()
        {
            using var d = Open(KX2, KB);
            // Nothing is filled in yet, so the save fails on the opening BEGIN part.
            Assert.Equal("BEGIN", SaveFails(d));
            // A required field that is still empty gets the status background colour on its label.
            Assert.Equal(UserInterface.objColorBgStatus, Back(d, "*Tenant's Name:"));
            Type(d, "*Assessor's Name:", "Sam Ward");
            Type(d, "*Tenant's Name:", "Ann Tenant");
            Type(d, "*Telephone Number:", "01234 567890");
            // Turns off the page's first switch; after this the save never asks for kitchen
            // choices and the row stores KitchenRequired false.
            d.Run("toggle " + Kind(d, "switch"));
            Assert.Equal("PART 1", SaveFails(d));
            foreach (var (part, choice) in new[] { ("Part 1", "Oak"), ("Part 2", "Granite"), ("Part 3", "Satin Mitred") })
                { d.Run("tap " + B(d, part)); d.Run("tap " + L(d, choice)); }
            // With Parts 1 to 3 done, Part 4 is the first incomplete part; its kitchen paint grid
            // is absent because no kitchen is required.
            Assert.Equal("PART 4", SaveFails(d));
            Assert.Null(d.Host.Find("Paint (Kitchen)"));
            foreach (var (part, choice) in new[] { ("Part 4", "Gardenia"), ("Part 5", "Cloud"), ("Part 6", "White"), ("Part 7", "Tide") })
                { d.Run("tap " + B(d, part)); d.Run("tap " + L(d, choice)); }
            Assert.Equal("FINISH", SaveFails(d));
            d.Run("sign " + Kind(d, "signature"), "tap " + B(d, "Save"));
            var row = Row<EntityTenantChoiceKB>(KX2);
            // With no kitchen required, the kitchen paint id stays 0 while the bathroom paint id
            // is stored.
            Assert.Equal((false, 3, 0), (row.KitchenRequired, row.PaintBathroomChoiceId, row.PaintKitchenChoiceId));
            Reopen(d, KB);                                                          // reopened with no kitchen: its grids are gone
            d.Run("tap " + B(d, "Part 4"));
            Assert.Null(d.Host.Find("Paint (Kitchen)"));
        }

        [Fact]
        public void WhiteGoodsWithPhotosAreSavedAndReloaded()
        {
            // The white goods form is opened on the same property as the preferences tests, each
            // on a fresh copy of the template.
            using var d = Open(KX2, WG);
            Type(d, "*Assessor's Name:", "Sam Ward");
            Type(d, "*Tenant's Name:", "Ann Tenant");
            Type(d, "*Telephone Number:", "01234 567890");
            d.Run("tap " + B(d, "Part 1"));
            // Two items after the brand label is a control that opens a dialog, which is answered
            // with "Beko"; the entry one item after the label can also be typed into.
            d.Run("tap " + (L(d, "*Brand Name:") + 2), "answer Beko");
            Type(d, "*Model Name and Number:", "KDC611");
            // After the date is set, the first "(NOT RECORDED)" button is the warranty period, and
            // its dialog is answered with "2 years".
            d.Run("date " + Kind(d, "date") + " 2021-06-01", "tap " + B(d, "(NOT RECORDED)"), "answer 2 years");
            // Once the warranty period shows "2 years", the first remaining "(NOT RECORDED)"
            // button is the extended warranty.
            d.Run("tap " + B(d, "(NOT RECORDED)"), "answer None");
            Type(d, "*Were there any Repairs During the Last Year?", "No");
            Type(d, "*Are there any Dents and/or Scratches?", "Yes");
            d.Run("tap " + (L(d, "*Are there any Moving Arrangements?") + 2), "answer No");
            // The camera button opens a capture, and the "photo" command supplies the JPEG written
            // by Jpeg as the captured image.
            d.Run("tap " + B(d, "Camera"), "photo " + Jpeg(d, "cooker.jpg"));
            // The second "Sel" button is used for the gallery pick, so this photo goes into
            // another slot, and the "photo" command supplies its file.
            d.Run("tap " + d.Host.Items.Where(i => i.Text == "Sel").ElementAt(1).Number, "photo " + Jpeg(d, "gallery.jpg"));
            // Tapping the first photo shows it enlarged on the "Selected Photograph" view, where
            // the last image item is the cooker photo.
            d.Run("tap " + d.Host.Items.First(i => i.Kind == "image").Number);    // enlarge the first photo
            Assert.NotNull(d.Host.Find("Selected Photograph"));
            Assert.EndsWith("cooker.jpg", d.Host.Items.Last(i => i.Kind == "image").Text);
            // Turning the switch off on Parts 3 and 5 marks those appliances absent, so their
            // fields are not required before Finish.
            foreach (var part in new[] { "Part 3", "Part 5" }) { d.Run("tap " + B(d, part)); d.Run("toggle " + Kind(d, "switch")); }
            d.Run("tap " + B(d, "Finish"));
            d.Run("sign " + Kind(d, "signature"), "tap " + B(d, "Save"));
            Assert.IsType<Main_Detail>(d.Host.CurrentPage);

            Reopen(d, WG);
            d.Run("tap " + B(d, "Part 1"));
            // Entry items show their text in quotes; the first five entries on Part 1 are the
            // brand, the model and the three yes/no answers.
            Assert.Equal(new[] { "\"Beko\"", "\"KDC611\"", "\"No\"", "\"Yes\"", "\"No\"" }, d.Host.Items.Where(i => i.Kind == "entry").Take(5).Select(i => i.Text));
            Assert.Equal(("2021-06-01", "2 years", "None"), (d.Host.Items.Single(i => i.Kind == "date").Text, Text(d, "*Warranty Period:"), Text(d, "*Extended Warranty:")));
            // Two photo slots hold the saved pictures and the third stays empty.
            Assert.Equal(new[] { "picture (tap)", "picture (tap)", "none (tap)" }, d.Host.Items.Where(i => i.Kind == "image").Select(i => i.Text));
            int id = Id(KX2);
            var photos = LifespanTableAccess<EntityAttachment>.Create().Find(a => a.PropertyId == id);
            // Saved photos are stored as attachments of the property and described by appliance
            // and slot number.
            Assert.Equal(new[] { "Cooker (1)", "Cooker (2)" }, photos.Select(a => a.Description));
            // Each attachment has the white goods type, and its file still decodes as JPEG.
            Assert.All(photos, a => Assert.Equal(("Project - White Goods", SKEncodedImageFormat.Jpeg), (a.AttachmentType, SKCodec.Create(a.FileName).EncodedFormat)));
            d.Run("tap " + B(d, "Part 3"));
            // Part 3's appliance was saved as absent, so its switch reloads as off.
            Assert.Equal("off", d.Host.Items.Single(i => i.Kind == "switch").Text);
            SettingsAndHelp(d, "WhiteGoods_LargeText");
        }

        [Fact]
        public void WhiteGoodsSaveOpensTheFirstIncompletePresentApplianceThenTheSignature()
        {
            using var d = Open(KX2, WG);
            // The form is empty, so the save stops on the BEGIN part.
            Assert.Equal("BEGIN", SaveFails(d));
            Type(d, "*Assessor's Name:", "Sam Ward");
            Type(d, "*Tenant's Name:", "Ann Tenant");
            Type(d, "*Telephone Number:", "01234 567890");
            Assert.Equal("PART 1", SaveFails(d));                                 // cooker, fridge freezer and washing machine start present
            Type(d, "*Brand Name:", "Beko");
            Type(d, "*Model Name and Number:", "KDC611");
            foreach (var q in new[] { "*Were there any Repairs During the Last Year?", "*Are there any Dents and/or Scratches?", "*Are there any Moving Arrangements?" })
                Type(d, q, "No");
            Assert.Equal("PART 1", SaveFails(d));                                 // "(NOT RECORDED)" is no warranty answer
            // After the brand is entered, only the unanswered warranty field stays highlighted;
            // the filled brand label goes back to transparent.
            Assert.Equal((UserInterface.objColorBgStatus, Color.Transparent), (Back(d, "*Warranty Period:"), Back(d, "*Brand Name:")));
            // Turning off the switch on the open part marks that appliance absent; the next failed
            // save moves to the next present incomplete part, Part 3 and then Part 5.
            d.Run("toggle " + Kind(d, "switch"));
            Assert.Equal("PART 3", SaveFails(d));
            d.Run("toggle " + Kind(d, "switch"));
            Assert.Equal("PART 5", SaveFails(d));
            d.Run("toggle " + Kind(d, "switch"));
            Assert.Equal("FINISH", SaveFails(d));
            d.Run("sign " + Kind(d, "signature"), "tap " + B(d, "Save"));
            // The first toggle was made on Part 1, so the saved row records the cooker as not
            // present.
            Assert.False(Row<EntityWhiteGoods>(KX2).Cooker_Present);
        }

        [Fact]
        public void DisabledAdaptationsReferralWithDictationIsSavedAndReloaded()
        {
            // The dictation flag makes Open enable dictation in Settings before the module opens.
            using var d = Open(KX2, DA, dictation: true);
            Type(d, "*Tenant's Name:", "Ann Tenant");
            Type(d, "*Tenant's Telephone Number:", "01234 567890");
            // With dictation on, one item after the label is the control that starts dictation,
            // and the "say" command supplies the spoken text.
            d.Run("tap " + (L(d, "*Brief Description of Works Required:") + 1), "say level access shower");
            // The editable text is two items after the label, so this types into the field that
            // the next dictation adds to.
            d.Run("type " + (L(d, "*Brief Description of Disability and/or Illness:") + 2) + " Uses a wheelchair");
            d.Run("tap " + (L(d, "*Brief Description of Disability and/or Illness:") + 1), "say since 2019");
            Type(d, "*Resident Liaison Officer's Name:", "Rita Lowe");
            // The pad numbers are listed before any signing, so both pads are signed even though
            // the screen list is read again after each command.
            foreach (var pad in d.Host.Items.Where(i => i.Kind == "signature").ToList()) d.Run("sign " + pad.Number);
            d.Run("tap " + B(d, "Save"));
            Assert.IsType<Main_Detail>(d.Host.CurrentPage);

            Reopen(d, DA);
            // Dictated text is stored with a capital letter and a full stop: "level access shower"
            // becomes "Level access shower.", and " since 2019" is added to the typed text.
            Assert.Equal(("\"Level access shower.\"", "\"Uses a wheelchair since 2019.\"", "\"Rita Lowe\""),
                (Text(d, "*Brief Description of Works Required:", 2), Text(d, "*Brief Description of Disability and/or Illness:", 2), Text(d, "*Resident Liaison Officer's Name:")));
            // Both saved signatures show again as images whose file names contain the form name.
            Assert.Equal(2, d.Host.Items.Count(i => i.Kind == "image" && i.Text.Contains("DisabledAdaptations_")));
            var row = Row<EntityDisabledAdaptations>(KX2);
            // The row keeps the paths of both signature files, and the check is that both files
            // exist on disk.
            Assert.True(File.Exists(row.TenantSignatureFilename) && File.Exists(row.RLOSignatureFilename));
            // Saving the referral puts the liaison officer's name into the shared surveyor name.
            Assert.Equal("Rita Lowe", General.SurveyorName);
            d.Run("tap " + d.N("Help"));
            Assert.Contains("Work in Progress", Alert(d));
        }

        [Fact]
        public void DisabledAdaptationsSaveNeedsEveryMarkedFieldAndBothSignatures()
        {
            using var d = Open(KX2, DA);
            // Saving the empty referral form shows the required-fields alert.
            d.Run("tap " + B(d, "Save"));
            Assert.Equal(Required, Alert(d));
            string[] marked = { "*Tenant's Name:", "*Tenant's Telephone Number:", "*Brief Description of Works Required:",
                "*Brief Description of Disability and/or Illness:", "*Tenant's Signature:", "*Resident Liaison Officer's Name:", "*Resident Liaison Officer's Signature:" };
            // Every marked field, the two signature labels included, is highlighted after the
            // failed save.
            Assert.All(marked, m => Assert.Equal(UserInterface.objColorBgStatus, Back(d, m)));
            // A field without the asterisk is not required and keeps a transparent background.
            Assert.Equal(Color.Transparent, Back(d, "Tenant's Email Address:"));
            Type(d, "*Tenant's Name:", "Ann Tenant");
            Type(d, "*Tenant's Telephone Number:", "01234 567890");
            Type(d, "*Brief Description of Works Required:", "Ramp");
            Type(d, "*Brief Description of Disability and/or Illness:", "Wheelchair user");
            Type(d, "*Resident Liaison Officer's Name:", "Rita Lowe");
            // Only the first signature pad, the tenant's, is signed before this save.
            d.Run("sign " + Kind(d, "signature"), "tap " + B(d, "Save"));
            Assert.Equal(Required, Alert(d));
            // After the second failed save, only the unsigned liaison officer's signature is still
            // highlighted.
            Assert.Equal(new[] { "*Resident Liaison Officer's Signature:" }, marked.Where(m => Back(d, m) == UserInterface.objColorBgStatus));
            // The last signature pad on the page is the liaison officer's.
            d.Run("sign " + d.Host.Items.Last(i => i.Kind == "signature").Number, "tap " + B(d, "Save"));
            Assert.IsType<Main_Detail>(d.Host.CurrentPage);
        }

        [Fact]
        public void PreEntryAssessmentIsEditedSavedAndReloaded()
        {
            // The pre-entry and tenant profile forms are checked on a property with downloaded
            // form data.
            using var d = Open(DW53, "Pre-Entry Assessment");
            // The boiler name comes from the downloaded data and is not edited, so the stored row
            // must still hold it after the save.
            Assert.Equal("\"Worcester\"", Text(d, "General_BoilerName:"));      // as downloaded
            Type(d, "General_BoilerType:", "Combi");
            Type(d, "Bathroom_BathroomLength:", "250");
            // One item after each label is its control: a switch for the larder removal and a date
            // picker for the survey date. All three commands run in order before the save.
            d.Run("toggle " + (L(d, "Kitchen_LarderRemove:") + 1), "date " + (L(d, "SurveyDate:") + 1) + " 2024-05-01", "tap " + B(d, "Save"));
            Reopen(d, "Pre-Entry Assessment");
            Assert.Equal(("\"Combi\"", "\"250\"", "on", "2024-05-01"), (Text(d, "General_BoilerType:"), Text(d, "Bathroom_BathroomLength:"),
                Text(d, "Kitchen_LarderRemove:"), Text(d, "SurveyDate:")));
            var row = Row<EntityPreEntry>(DW53);
            // Typed text is stored as typed values: the length "250" becomes the integer 250, and
            // the switch becomes true.
            Assert.Equal(("Combi", 250, true, "Worcester"), (row.General_BoilerType, row.Bathroom_BathroomLength, row.Kitchen_LarderRemove, row.General_BoilerName));
        }

        [Fact]
        public void TenantProfileIsEditedSavedAndReloaded()
        {
            using var d = Open(DW53, "Tenant's Profile Assessment");
            // The pets comment comes from the downloaded profile.
            Assert.Equal("\"One dog\"", Text(d, "HasPetsComments:"));
            Type(d, "NoOfAdults:", "3");
            Type(d, "HasMedicalIssuesComments:", "Asthma");
            d.Run("toggle " + (L(d, "HasMedicalIssues:") + 1), "tap " + B(d, "Save"));
            Reopen(d, "Tenant's Profile Assessment");
            Assert.Equal(("\"3\"", "on", "\"Asthma\""), (Text(d, "NoOfAdults:"), Text(d, "HasMedicalIssues:"), Text(d, "HasMedicalIssuesComments:")));
            var row = Row<EntityTenantProfile>(DW53);
            // HasPets and SurveyDate were not touched, so the stored row still holds the
            // downloaded values beside the edited ones.
            Assert.Equal((3, true, "Asthma", true, new System.DateTime(2024, 4, 2, 10, 45, 0)), (row.NoOfAdults, row.HasMedicalIssues, row.HasMedicalIssuesComments, row.HasPets, row.SurveyDate));
        }

        // A device that signed in (kept signed in), downloaded "Kitchens 2024" through the Sync page and made it the active project.
        static readonly System.Lazy<string> Template = new(() =>
        {
            // This device is disposed when the template is built, but its root directory stays on
            // disk for Open to copy.
            using var d = new Device();
            d.Boot();
            // Types the user name and password into items 5 and 7, turns on the switch at item 9
            // and taps sign-in. Copies of the device then boot already signed in, and the
            // following loop answers every dialog the sign-in raised.
            d.Run("type 5 surveyor", "type 7 surveyor1", "toggle 9", "tap 8", "wait 1000");
            while (d.Host.Dialogs.Count > 0) d.Run(d.Host.Dialogs.Last() is Xamarin.Forms.Internals.AlertArguments { Accept: "Yes" } ? "answer No" : "answer OK");
            d.Run("tap 1");
            // Opens the Sync page from the menu and taps its first item.
            d.Run("tap " + d.N("Sync"), "tap 1");
            // Selects the project row and goes back to the page that has the sync button.
            d.Run("row " + d.N("Kitchens 2024"), "back");
            // Syncs the project, confirms it, waits for the download and dismisses the completion
            // alert.
            d.Run("tap " + d.N("Sync Project"), "answer Yes", "wait 2000", "answer Ok");
            // Taps the last "Finished" button and goes back to the main page.
            d.Run("tap " + d.Host.Items.Last(i => i.Text == "Finished").Number, "back", "tap 1");
            // Makes the downloaded project the active one, so properties of "Kitchens 2024" are
            // listed in Open.
            d.Run("tap " + d.N("Settings"), "answer Change the Active Project", "answer Planned Works : Kitchens 2024");
            // Lazy runs this setup once per test run, and every later use of Template.Value
            // returns the same root.
            return d.Root;
        });

        // A copy of the template device, started again (signed in at once), with the property and the module open.
        static Device Open(string uprn, string module, bool dictation = false)
        {
            // Every test gets its own root, so saved forms never carry over between tests.
            string root = Path.Combine(Path.GetTempPath(), "dralavio-test-" + System.Guid.NewGuid().ToString("N"));
            // Copies every file of the template, subdirectories included, swapping the template
            // root prefix for the new root in each path.
            foreach (var f in Directory.GetFiles(Template.Value, "*", SearchOption.AllDirectories))
            {
                // Creates each file's directory first, because File.Copy does not create missing
                // directories.
                Directory.CreateDirectory(Path.GetDirectoryName(f.Replace(Template.Value, root)));
                File.Copy(f, f.Replace(Template.Value, root));
            }
            // The new Device starts its own housing API on the copied api.json inside this root.
            var d = new Device(root: root);
            d.Boot();
            d.Run("tap 1");
            // Dictation is enabled only on request, through the Settings menu.
            if (dictation) d.Run("tap " + d.N("Settings"), "answer Enable Dictation");
            // Selects the property row whose text contains the UPRN.
            d.Run("row " + d.N(uprn));
            d.Host.Settle = System.TimeSpan.FromMilliseconds(50);              // the module pages call no server
            // When module is null, the property is selected but no module is opened.
            if (module != null) Reopen(d, module);
            return d;
        }

        /// <summary>
        /// Opens the RESIDENCE menu and picks the module; menu entries for modules carry a "(√) "
        /// prefix before the name.
        /// </summary>
        static void Reopen(Device d, string module) => d.Run("tap " + d.N("RESIDENCE"), "answer (√) " + module);

        // Save with something missing: the page's alert, and the header of the part the page opened.
        static string SaveFails(Device d)
        {
            d.Run("tap " + B(d, "Save"));
            // A failed save must always raise the required-fields alert, which Alert also
            // dismisses.
            Assert.Equal(Required, Alert(d));
            // The first label on the page is the header of the part the page moved to, such as
            // "PART 4 : Paint".
            var words = d.Host.Items.First(i => i.Kind == "label").Text.Split(' ');
            // A part header keeps two words, so "PART 4 : Paint" gives "PART 4"; any other header
            // gives its first word, for example "BEGIN".
            return words[0] == "PART" ? "PART " + words[1] : words[0];
        }

        static void SettingsAndHelp(Device d, string key)
        {
            // The Part 1 navigation button's control is kept, so its font size can be compared
            // after the setting changes.
            var nav = (Button)d.Host.Items[B(d, "Part 1") - 1].Target;
            double large = nav.FontSize;
            // Choosing the small font stores "False" under the page's key in the application
            // properties.
            d.Run("tap " + d.N("Settings"), "answer Use Small Font Size");
            Assert.Equal("False", Application.Current.Properties[key]);
            Assert.True(nav.FontSize < large);
            d.Run("tap " + d.N("Settings"));
            // With the small font in use, the Settings sheet offers only the large-font choice.
            Assert.Equal("Use Large Font Size", ((Xamarin.Forms.Internals.ActionSheetArguments)d.Host.Dialogs.Single()).Buttons.Single());
            // Cancels the sheet, then opens Help, whose alert must mention work in progress.
            d.Run("answer Cancel", "tap " + d.N("Help"));
            Assert.Contains("Work in Progress", Alert(d));
        }

        static string Alert(Device d)
        {
            // The newest dialog must be an alert. It is dismissed with its own cancel text, and
            // its message is returned.
            var a = (Xamarin.Forms.Internals.AlertArguments)d.Host.Dialogs.Last();
            d.Run("answer " + a.Cancel);
            return a.Message;
        }

        static string Jpeg(Device d, string name)
        {
            // Writes a 64 by 48 solid-colour JPEG at quality 80 into the device root and returns
            // its path for the "photo" command.
            string path = Path.Combine(d.Root, name);
            using var bmp = new SKBitmap(64, 48);
            bmp.Erase(SKColors.SteelBlue);
            using var data = SKImage.FromBitmap(bmp).Encode(SKEncodedImageFormat.Jpeg, 80);
            File.WriteAllBytes(path, data.ToArray());
            return path;
        }

        /// <summary>
        /// PropertyId is read by reflection because the constraint only guarantees EntityBase.
        /// Single throws unless exactly one row of that type belongs to the property.
        /// </summary>
        static T Row<T>(string uprn) where T : EntityBase, new() =>
            LifespanTableAccess<T>.Create().GetAll().Single(r => (int)typeof(T).GetProperty("PropertyId").GetValue(r) == Id(uprn));
        /// <summary>
        /// Single throws unless exactly one address has the UPRN.
        /// </summary>
        static int Id(string uprn) => LifespanTableAccess<EntityAddress>.Create().Find(a => a.UPRN == uprn).Single().Id;
        /// <summary>
        /// Returns the number of the first button whose text matches exactly.
        /// </summary>
        static int B(Device d, string text) => d.Host.Items.First(i => i.Kind == "button" && i.Text == text).Number;
        /// <summary>
        /// Finds a field label by its text plus the " (tap)" suffix used for labels.
        /// </summary>
        static int L(Device d, string text) => d.Host.Items.First(i => i.Text == text + " (tap)").Number;
        static int Kind(Device d, string kind) => d.Host.Items.First(i => i.Kind == kind).Number;
        /// <summary>
        /// Reads the item just after the category caption, which is the chosen picture's text, and
        /// strips its " (tap)" suffix.
        /// </summary>
        static string Choice(Device d, string category) => d.Host.Items[L(d, category)].Text.Replace(" (tap)", "");
        /// <summary>
        /// With next at 1 this reads the item right after the label, the one Type types into;
        /// larger values reach controls further on.
        /// </summary>
        static string Text(Device d, string label, int next = 1) => d.Host.Items[L(d, label) + next - 1].Text;
        /// <summary>
        /// Types into the item right after the label.
        /// </summary>
        static void Type(Device d, string label, string text) => d.Run("type " + (L(d, label) + 1) + " " + text);
        /// <summary>
        /// Reads the background colour of the label itself, which is how a missing required field
        /// is shown.
        /// </summary>
        static Color Back(Device d, string label) => ((Label)d.Host.Items[L(d, label) - 1].Target).BackgroundColor;
    }
}
