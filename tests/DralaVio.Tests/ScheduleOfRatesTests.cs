/*
 * Runs the schedule-of-rates module end to end on one test property of a downloaded project:
 * house-picture and category navigation, filters, recording components and property answers,
 * photos, works review and authorisation, page settings, stage-two variations and uploads, plus
 * direct checks of WorkIXDAZO's status codes, part indexes and lookups. Sor signs in, optionally
 * after editing the seeded API data, downloads the project, makes it active and opens the
 * requested stage. Do lets a command name screen items by text in braces. Results are checked in
 * the screen rows, in the local database through LifespanSimpleDatabaseAccess, and in the API's
 * api.json after Upload.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using DralaVio.Access;
using DralaVio.Common;
using DralaVio.Core.Modules;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace DralaVio.Tests
{
    public class ScheduleOfRatesTests
    {
        [Fact]
        public void NavigatesHouseOverlaysCategoriesFiltersAndTheComponentList()
        {
            using var d = Sor(1);
            Do(d, "tap {Settings}", "answer Show House Navigation Picture");
            var overlays = d.Host.Items.Where(i => i.Target is BoxViewEx).Select(i => ((BoxViewEx)i.Target).Filter).ToArray();
            Assert.Equal(new[] { "EXTERNAL", "KITCHEN" }, overlays);
            // N throws when nothing matches, so this call alone checks that the house picture is
            // shown.
            d.N("HouseIXDAZO.jpg");
            d.Run("tap " + d.Host.Items.First(i => i.Target is BoxViewEx b && b.Filter == "KITCHEN").Number);
            // Items 7 and 8 are fixed positions: the selected area's button and the count of its
            // categories.
            Assert.Equal(new[] { "KITCHEN", "ALL Category (2)" }, new[] { Text(d, 7), Text(d, 8) });
            Do(d, "tap {(NOT CATEGORISED) / (1)}");
            Assert.Equal(new[] { "Building Component | EXTRACTOR FAN: install 100mm | (NOT RECORDED)" }, Rows(d));
            // Steps down through CAT(2) and CAT(3); the worktop is already recorded in the
            // downloaded data at quantity 3 and stage 1.
            Do(d, "tap {CAT(2)}", "tap {FITTINGS / (2) (R=2)}", "tap {WORKTOPS / (1) (R=1)}");
            Assert.Equal(new[] { "Building Component | Kitchen | WORKTOP: renew laminate 600mm | QTY=3 |  S1 " }, Rows(d));
            Do(d, "tap {KITCHEN}", "answer EXTERNAL");
            Assert.Equal(new[] { "Building Component | AIRBRICK: renew with pvc | (NOT RECORDED)" }, Rows(d));
            // 'KT2' as a component number: the kitchen rates KT201, KT202 and KT210 all contain
            // it, giving three rows.
            Do(d, "type 5 KT2", "tap {FIND}", "answer FILTER BY : Component Number");
            Assert.Equal(3, Rows(d).Length);
            Do(d, "type 5 bedrooms", "tap {FIND}", "answer FILTER BY : Search Text");
            Assert.Equal(new[] { "Property Information | Number of bedrooms | (NOT RECORDED)" }, Rows(d));
            Do(d, "tap {FIND}", "answer FILTER BY : Component Prefix", "answer WALL UNIT");
            Assert.Equal(new[] { "Building Component | Kitchen | WALL UNIT: renew 500mm | QTY=4 |  S1 " }, Rows(d));
            Assert.Contains("Matching Components = 1", d.Screen);
            Do(d, "row {WALL UNIT: renew}");
            Assert.Equal("Component ID: KT202 ", Text(d, d.N("Component ID")));
        }

        [Fact]
        public void RecordsABuildingComponentWithCalculatorAndDictationAndReadsItBack()
        {
            using var d = Sor(1);
            Do(d, "row {AIRBRICK}", "tap {Save}");
            Assert.Contains("You MUST Complete ALL the Highlighted Fields", d.Screen);
            Do(d, "answer OK", "tap {(NOT RECORDED)}", "answer Kitchen");
            // The calculator keys enter 1 + 2, giving quantity 3; the total of 55.5 is three times
            // the airbrick's rate of 18.5.
            Do(d, "tap {1}", "tap {+}", "tap {2}", "tap {=}");
            Assert.Equal("55.5", Text(d, d.N("Total Cost :") + 1));
            // {Comments :+2} is the item two places after the Comments label, the editor;
            // dictation then appends to the typed text after a space and ends it with a full stop.
            Do(d, "type {Comments :+2} Front wall", "tap {Begin Dictation}", "say near the door", "tap {Save}");
            // Status 101 is the stage 1 code for S1-Component Recorded, as the status theory below
            // shows.
            Assert.Equal("Kitchen|3.0|55.5|101|Front wall near the door.", Db().ReadValue("SELECT AssignTo || '|' || Quantity || '|' || TotalCost || '|' || Status || '|' || Comments FROM WorkIXDAZO WHERE ComponentId = 'EX101' AND UPRN = 'DW|00311|00053'"));
            d.Run("back");
            // Reopening the stage reloads from the database, so the row and the form must show
            // what was saved.
            Stage(d, 1);
            Assert.Contains("Building Component | Kitchen | AIRBRICK: renew with pvc | QTY=3 |  S1 ", Rows(d));
            Do(d, "row {AIRBRICK}");
            Assert.Equal("3", Text(d, d.N("Quantity :") + 1));
            Assert.Equal("Front wall near the door.", Text(d, d.N("Comments :") + 2));
        }

        [Fact]
        public void AnswersPropertyInformationByDateSwitchListAndText()
        {
            // Adds a question CS06, Date of visit, under ACCESS and ENTRY to the seeded data
            // before download, so the form offers a date answer.
            using var d = Sor(1, api => api["Questions"].AsArray().Add(JsonNode.Parse("{\"QuestionId\":\"CS06\",\"Classification1\":\"ACCESS\",\"Classification2\":\"ENTRY\"," +
                "\"Name\":\"Date of visit\",\"InputType\":7,\"MaxPhotosAllowed\":0,\"IsMandatory\":false,\"IsEnabled\":true,\"Choices\":[]}")));
            // Today overrides the date typed first, so the stored answer is today's date.
            Do(d, "row {Date of visit}", "date {Answer :+1} 2020-01-02", "tap {Today}", "tap {Save}");
            Do(d, "row {Was access gained?}", "toggle {Answer :+1}", "tap {Save}");
            Do(d, "row {Property type}", "tap {Answer :+1}", "answer Flat");
            Do(d, "row {Surveyor comments}", "tap {Save}");
            Assert.Contains("You MUST Complete ALL the Highlighted Fields", d.Screen);
            Do(d, "answer OK", "type {Answer :+1} Damp in loft", "tap {Save}");
            // Answers are stored as text per component: the date as dd/MM/yyyy and the switch as
            // Yes.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy") + "|Yes|Flat|Damp in loft", string.Join("|",
                new[] { "CS06", "CS01", "CS02", "CS05" }.Select(c => Db().ReadValue("SELECT Answer FROM PropertyInformationIXDAZO WHERE ComponentId = '" + c + "'"))));
            d.Run("back");
            Stage(d, 1);
            Do(d, "row {Date of visit}");
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Text(d, d.N("Answer :") + 1));
        }

        [Fact]
        public void TakesPhotosByCameraAndGalleryAndDeleteRemovesTheWorkAndItsPhotos()
        {
            using var d = Sor(1);
            var jpeg = Jpeg(d);
            // P1 and P5 are photo slots: the first photo comes from the camera, the second from
            // the gallery, both from the same test file.
            Do(d, "row {WALL UNIT}", "tap {P1}", "tap {Camera}", "photo " + jpeg);
            Do(d, "tap {P5}", "tap {Gallery}", "photo " + jpeg, "tap {Save}");
            Assert.Contains("WALL UNIT: renew 500mm | QTY=4 |  P (2) |  S1 ", string.Join("\n", Rows(d)));
            var files = Db().ReadIntoList<Access.Entities.EntityAttachment>("SELECT A.* FROM Attachment A JOIN WorkIXDAZO W ON W.Id = A.ReferenceId WHERE W.ComponentId = 'KT202'");
            Assert.Equal(new[] { "WALL UNIT: RENEW 500MM (1)", "WALL UNIT: RENEW 500MM (5)" }, files.Select(f => f.Description).OrderBy(s => s));
            Assert.All(files, f => Assert.True(File.Exists(f.FileName)));
            d.Run("back");
            Stage(d, 1);
            // After reloading, the photos take the first slots in order, so P2 now shows the one
            // saved from slot 5.
            Do(d, "row {WALL UNIT}", "tap {P2}");
            Assert.Equal(files.Single(f => f.Description.EndsWith("(5)")).FileName, Text(d, d.N("Filename :") + 1));
            Do(d, "tap {Delete}", "answer Yes");
            // One sum over both tables: the KT202 work rows for this address and every attachment
            // row must all be gone.
            Assert.Equal(0, Db().ReadValue<int>("SELECT (SELECT COUNT(*) FROM WorkIXDAZO WHERE ComponentId = 'KT202' AND UPRN = 'DW|00311|00053') + (SELECT COUNT(*) FROM Attachment)"));
            Assert.DoesNotContain(files, f => File.Exists(f.FileName));
            Assert.Contains("Building Component | WALL UNIT: renew 500mm | (NOT RECORDED)", Rows(d));
        }

        [Fact]
        public void ReviewsAWorkInTheScheduleOfWorksAndTheUploadSendsIt()
        {
            using var d = Sor(1);
            Do(d, "row {WALL UNIT}", "tap {WORKS}", "row {WORKTOP}", "tap {Selected Works Review}");
            Do(d, "type {Quantity :+1} 5", "type {Comments :+2} Agreed", "tap {Save}");
            // Quantity and TotalCost take the reviewed 5 and 5 × 42.75 = 213.75, while
            // SyncQuantity keeps 3.0, the quantity before the review.
            Assert.Equal("5.0|213.75|101|3.0|Agreed", Db().ReadValue("SELECT Quantity || '|' || TotalCost || '|' || Status || '|' || SyncQuantity || '|' || Comments FROM WorkIXDAZO WHERE ComponentId = 'KT201'"));
            Do(d, "tap {WORKS}");
            Assert.Contains("1 | Kitchen | WORKTOP: renew laminate 600mm | M | £42.75 | 5 | £213.75 | Agreed", string.Join("\n", Rows(d)));
            Do(d, "tap {HOME}");
            Assert.Contains("Building Component | Kitchen | WALL UNIT: renew 500mm | QTY=4 |  S1  (selected)", Rows(d));
            Upload(d);
            var survey = Api(d)["Projects"][0]["Survey"].AsArray().Single(a => (string)a["UPRN"] == "DW|00311|00053")["SurveyItems"].AsArray();
            Assert.Equal(5m, (decimal)survey.Single(i => (string)i["ComponentCode"] == "KT201")["Quantity"]);
        }

        [Fact]
        public void AuthorisesTheWorksWithASignatureAndShowsItAgain()
        {
            using var d = Sor(2);
            Do(d, "tap {WORKS}", "tap {Works Authorisation}");
            Do(d, "toggle " + Switch(d), "tap {Save}");
            Assert.Contains("You MUST Complete ALL the Highlighted Fields", d.Screen);
            // {blank} picks the signature pad's item by its text for the sign command.
            Do(d, "answer OK", "type {Signed By :+1} Joy Park", "date {Signed Date :+1} 2024-05-06", "sign {blank}", "tap {Save}");
            var address = LifespanTableAccess<Access.Entities.EntityAddress>.Create().Find(a => a.UPRN == "DW|00311|00053").Single();
            Assert.True(address.WorkAuthorised);
            Assert.Equal(("Joy Park", new DateTime(2024, 5, 6)), (address.WorkAuthorisedSignedBy, address.WorkAuthorisedSignedDate));
            // The signature file name ends with the property's UPRN, and SKCodec's header read
            // confirms that it is PNG.
            Assert.EndsWith("/WorkAuthorisedSignature_DW|00311|00053.png", address.WorkAuthorisedSignatureFilename);
            Assert.Equal(SKEncodedImageFormat.Png, SKCodec.Create(address.WorkAuthorisedSignatureFilename).EncodedFormat);
            Do(d, "tap {WORKS}", "back");
            Stage(d, 2);
            Do(d, "tap {WORKS}", "tap {Works Authorisation}");
            // The reopened page restores the switch, signer, date and signature image, which shows
            // the saved file.
            Assert.Equal(new[] { "on", "Joy Park", "2024-05-06", address.WorkAuthorisedSignatureFilename },
                new[] { Text(d, Switch(d)), Text(d, d.N("Signed By :") + 1), Text(d, d.N("Signed Date :") + 1), Text(d, d.N("Signature (") + 1) });
        }

        [Fact]
        public void PageSettingsPersistAndTakeEffect()
        {
            string root;
            // The edit sets the first seeded rate's UOM to 'No' before download; with it, the
            // airbrick opens with quantity 1.
            using (var d = Sor(1, api => api["Projects"][0]["SOR"][0]["UOM"] = "No"))
            {
                root = d.Root;
                Do(d, "row {AIRBRICK}");
                Assert.Equal("1", Text(d, d.N("Quantity :") + 1));
                foreach (var s in new[] { "Set Default Quantity = 0 (PHASE 1 Only)", "Show House Navigation Picture", "Hide Filter Buttons", "Use Small Font Size", "Use Thin Cell Padding (for Components List)" })
                    Do(d, "tap {Settings}", "answer " + s);
                Do(d, "tap {Settings}", "answer Change Column Layout - CAT(2) and CAT(3)", "answer 1-Column Layout (Image and Text)");
                Do(d, "tap {Settings}", "answer Change Schedule of Works Thumbnail Size", "answer Large Size (200x150)");
            }
            // A fresh host and API server on the same root: every setting checked below has to
            // come from what the first session stored.
            using (var d = new Device(root: root))
            {
                d.Boot();
                // Only OK is answered at sign-in here, where Sor's first sign-in also answers No.
                Do(d, "type 5 surveyor", "type 7 surveyor1", "tap 8", "wait 2000", "answer OK", "tap 1", "row {DW|00311|00053}", "wait 500");
                Stage(d, 1);
                d.N("HouseIXDAZO.jpg");
                Assert.DoesNotContain(d.Host.Items, i => i.Text.StartsWith("ALL Category"));
                Assert.Equal(Xamarin.Forms.Device.GetNamedSize(NamedSize.Small, typeof(Button)), ((Button)d.Host.Items.Single(i => i.Text.StartsWith("Save")).Target).FontSize);
                Assert.Equal(new Thickness(5, 0, 5, 0), ((Layout)((ViewCell)d.Host.Items.First(i => i.Kind == "row").Target).View).Padding);
                Assert.Equal("Large Size (200x150)", General.ThumbnailSize);
                Do(d, "tap {HOME}");
                d.Run("tap " + d.Host.Items.First(i => i.Target is BoxViewEx b && b.Filter == "KITCHEN").Number);
                // The 1-column layout places both category labels' containers in grid column 0.
                Assert.All(new[] { "(NOT CATEGORISED)", "FITTINGS" }, c => Assert.Equal(0, Grid.GetColumn((View)((Label)d.Host.Find(c).Target).Parent)));
                Do(d, "type 5 EX101", "tap {FIND}", "answer FILTER BY : Component Number", "row {AIRBRICK}");
                Assert.Equal("0", Text(d, d.N("Quantity :") + 1));
            }
        }

        [Fact]
        public void StageTwoAllowsOnlyItsStatusesAndTheUploadSendsTheVariations()
        {
            using var d = Sor(2);
            Do(d, "row {WALL UNIT}", "tap {Save}");
            Assert.Contains("You MUST Complete ALL the Highlighted Fields", d.Screen);
            Do(d, "answer OK", "tap {S1-Component Recorded}", "answer S2-Corrected Quantity", "tap {6}", "tap {Save}");
            Do(d, "row {EXTRACTOR FAN}");
            Assert.Equal(("0", "0"), (Text(d, d.N("Quantity :") + 1), Text(d, d.N("Quantity (Adjusted) :") + 1)));    // not the wall unit's
            Do(d, "tap {(NOT RECORDED)}", "answer Kitchen", "tap {(NOT RECORDED)}", "answer S2-Component OK", "tap {Save}");
            Assert.Contains("You MUST Complete ALL the Highlighted Fields", d.Screen);
            // The first save with S2-Component OK is refused; switching to the
            // corrected-description status and entering 2 lets it save.
            Do(d, "answer OK", "tap {S2-Component OK}", "answer S2-Include Component (Corrected Description)", "tap {2}", "tap {Save}");
            // Skip(7) passes over the first seven rows, so only these two component rows are
            // compared.
            Assert.Equal(new[] { "Building Component | Kitchen | WALL UNIT: renew 500mm | A.QTY=6 |  S2 ", "Building Component | Kitchen | EXTRACTOR FAN: install 100mm | A.QTY=2 |  S2  (selected)" }, Rows(d).Skip(7));
            Upload(d);
            var changes = Api(d)["Projects"][0]["Variations"]["Surveys"].AsArray().Single(a => (string)a["UPRN"] == "DW|00311|00053")["Variations"].AsArray().Select(v => $"{v["ComponentCode"]}:{v["Add"]}:{v["Omit"]}");
            // Each variation's Add matches adjusted minus recorded quantity: the wall unit 6 − 4 =
            // 2 and the extractor fan 2 − 0 = 2, with nothing omitted.
            Assert.Equal(new[] { "KT202:2:0", "KT210:2:0" }, changes.OrderBy(s => s));
        }

        /// <summary>
        /// In these rows the hundreds digit of a code equals its phase; code 0 belongs to no phase,
        /// has the not-recorded description and an empty tag.
        /// </summary>
        [Theory]
        [InlineData(101, 1, "S1-Component Recorded", " S1 ")]
        [InlineData(203, 2, "S2-Include Component (Corrected Description)", " S2 ")]
        [InlineData(302, 3, "S3-Exclude Component (Incorrect Description)", " S3 ")]
        [InlineData(404, 4, "S4-Work Completed (Corrected Quantity)", " S4 ")]
        [InlineData(0, 0, "(NOT RECORDED)", "")]
        public void StatusCodesBelongToOnePhaseAndMapToTheirDescriptionAndBack(short code, int phase, string description, string tag)
        {
            var phases = new Func<short, bool>[] { WorkIXDAZO.IsStatusPhase1, WorkIXDAZO.IsStatusPhase2, WorkIXDAZO.IsStatusPhase3, WorkIXDAZO.IsStatusPhase4 };
            // Expected: true only at the code's own phase, all false for phase 0.
            Assert.Equal(Enumerable.Range(1, 4).Select(p => p == phase), phases.Select(f => f(code)));
            Assert.Equal(description, WorkIXDAZO.StatusCodeToStatusDescription(code));
            Assert.Equal(code, WorkIXDAZO.StatusDescriptionToStatusCode(description));
            Assert.Equal(tag, WorkIXDAZO.GetTag(code));
        }

        [Fact]
        public void PartIndexAndStatusTextNamesAgreeWithThePage()
        {
            // Photo1 − 3 = 1 and Photo5 − 3 = 5, so the photo parts sit at indexes 4 to 8.
            Assert.Equal(new[] { 1, 5 }, new[] { WorkIXDAZO.PartIndex.Photo1 - 3, WorkIXDAZO.PartIndex.Photo5 - 3 }.Select(p => (int)p));
            Assert.Equal(WorkIXDAZO.PartIndex.Index10_SummaryAuth, WorkIXDAZO.PartIndex.SummaryAuthorised);
            Assert.Equal((WorkIXDAZO.PartIndex.Summary, WorkIXDAZO.PartIndex.Summary2, WorkIXDAZO.PartIndex.Summary3), (WorkIXDAZO.PartIndex.Index9_Summary, WorkIXDAZO.PartIndex.Index10_SummaryAuth, WorkIXDAZO.PartIndex.Index11_SummaryReview));
            Assert.True(WorkIXDAZO.IsStatusPhase1((short)WorkIXDAZO.StatusText.REVIEWED));
        }

        [Fact]
        public void LookupsFindRatesByClassificationIncludingNotCategorisedAndCountThePropertysWorks()
        {
            using var d = Sor(1);
            var m = new WorkIXDAZO(new Core.Address("DW|00311|00053"));
            Assert.Equal(new[] { "KT201", "KT202", "KT210" }, m.FindLookupRateIXDAZOList("KITCHEN").Select(r => r.ComponentId));
            // The (NOT CATEGORISED) filter is matched as a category, picking out KT210.
            Assert.Equal("KT210", m.FindLookupRateIXDAZOList("KITCHEN", "(NOT CATEGORISED)").Single().ComponentId);
            Assert.Equal("(NOT CATEGORISED)", m.FindLookupClassification3IXDAZOList("KITCHEN", "(NOT CATEGORISED)").Single().Classification3);
            // The counts agree with the page: 2 works in KITCHEN and in FITTINGS, 1 in UNITS, and
            // 0 under (NOT CATEGORISED) although it has one rate.
            Assert.Equal((2, 2, 1, 0), (m.CountDataForClassification1("KITCHEN"), m.CountDataForClassification2("KITCHEN", "FITTINGS"),
                m.CountDataForClassification3("KITCHEN", "FITTINGS", "UNITS"), m.CountDataForClassification2("KITCHEN", "(NOT CATEGORISED)")));
            Assert.Equal(new[] { "CS01", "CS02" }, m.FindLookupAttributeIXDAZOList("ACCESS").Select(a => a.ComponentId));
            Assert.Equal(new[] { "House", "Flat", "Bungalow", "Maisonette" }, m.FindLookupValueIXDAZOList("CS02").Select(v => v.Name));
            Assert.Equal(new[] { "KT201", "KT202" }, m.FindLookupRateIXDAZOListForComponentIdWildcard("kt20").Select(r => r.ComponentId));
            Assert.Equal(new[] { "Kitchen" }, m.FindAssignToList().Select(a => a.AssignTo));
            Assert.Equal(0, new WorkIXDAZO(null).FindAttachments().Count);
        }

        // Signs in as surveyor (optionally against changed API data), downloads Kitchens 2024, makes it active and opens
        // SCHEDULE OF RATES > STAGE n for 53 Elm Road.
        static Device Sor(int stage, Action<JsonNode> edit = null)
        {
            string root = null;
            // With an edit, the seed is copied into a new root's api.json, where the Device's API
            // server reads its data. Without one, Device picks its own root.
            if (edit != null)
            {
                root = Path.Combine(Path.GetTempPath(), "dralavio-test-" + Guid.NewGuid().ToString("N"));
                var api = JsonNode.Parse(File.ReadAllText(HousingApiServer.SeedFile));
                edit(api);
                Directory.CreateDirectory(root);
                File.WriteAllText(Path.Combine(root, "api.json"), api.ToJsonString());
            }
            var d = new Device(root: root);
            d.Boot();
            // Signs in without syncing, then enables dictation for every test built on Sor.
            Do(d, "type 5 surveyor", "type 7 surveyor1", "tap 8", "wait 2000", "answer No", "answer OK", "tap 1", "tap {Settings}", "answer Enable Dictation");
            // The Sync page downloads the chosen project, then answers the alert left after the
            // wait.
            Do(d, "tap {Sync}", "wait 1000", "tap 1", "row {Kitchens 2024}", "back", "tap {Sync Project}", "answer Yes", "wait 3000", "answer Ok");
            // Finished is matched by kind and exact text, since N also takes items that only
            // contain it.
            d.Run("tap " + d.Host.Items.First(i => i.Kind == "button" && i.Text == "Finished").Number, "wait 500", "back");
            Do(d, "tap 1", "tap {Settings}", "answer Change the Active Project", "answer Planned Works : Kitchens 2024", "wait 500", "row {DW|00311|00053}", "wait 500");
            Stage(d, stage);
            return d;
        }

        // Runs the commands in order; {text} or {text+k} is the number of the item with that text (plus k) on the screen then.
        static void Do(Device d, params string[] commands)
        {
            // Each brace is resolved when its command runs, against the screen the previous
            // command left: '{Comments :+2}' becomes N("Comments :") + 2, so item 14 gives 16. The
            // text part is lazy but needs a character, so '{+}' is the plus key itself.
            foreach (var c in commands)
                d.Run(System.Text.RegularExpressions.Regex.Replace(c, @"\{(.+?)(?:\+(\d+))?\}", m => (d.N(m.Groups[1].Value) + (m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0)).ToString()));
        }

        static void Stage(Device d, int stage) => Do(d, "tap {SCHEDULE OF RATES}", "answer (√) STAGE " + stage, "wait 500");

        // Back to the property, then the Sync page's upload of the downloaded project.
        static void Upload(Device d)
        {
            // Goes back to the menu and reruns the Sync page's project sync; the assertion after
            // it requires the completion alert.
            Do(d, "back", "tap 1", "tap {Sync}", "wait 1000", "tap 1", "row {Kitchens 2024}", "back", "tap {Sync Project}", "answer Yes", "wait 3000");
            Assert.Contains("ALERT Sync Complete", d.Screen);
        }

        /// <summary>
        /// Item numbers start at 1. Switches read as on or off, date pickers as yyyy-MM-dd, images
        /// as their file name or null, and anything else as the item's own text.
        /// </summary>
        static string Text(Device d, int n) => d.Host.Items[n - 1].Target switch
        {
            Entry e => e.Text, Editor e => e.Text, Button b => b.Text, Label l => l.Text, Switch s => s.IsToggled ? "on" : "off",
            DatePicker p => p.Date.ToString("yyyy-MM-dd"), Image i => (i.Source as FileImageSource)?.File, _ => d.Host.Items[n - 1].Text
        };

        static int Switch(Device d) => d.Host.Items.First(i => i.Kind == "switch").Number;

        static string[] Rows(Device d) => d.Host.Items.Where(i => i.Kind == "row").Select(i => i.Text).ToArray();

        static LifespanSimpleDatabaseAccess Db() => LifespanSimpleDatabaseAccess.Create();

        /// <summary>
        /// Parsed afresh on each call, so it reflects the most recent upload.
        /// </summary>
        static JsonNode Api(Device d) => JsonNode.Parse(File.ReadAllText(Path.Combine(d.Root, "api.json")));

        static string Jpeg(Device d)
        {
            // Always the same file in the device root: a 64 by 48 orange picture at JPEG quality
            // 80.
            var path = Path.Combine(d.Root, "wall.jpg");
            using var bitmap = new SKBitmap(64, 48);
            bitmap.Erase(SKColors.Orange);
            File.WriteAllBytes(path, SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Jpeg, 80).ToArray());
            return path;
        }
    }
}
