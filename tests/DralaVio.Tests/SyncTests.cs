/*
 * Tests of the Sync page against a housing API server that each Device runs from an api.json file
 * in its root. After a sync they check the local database with SQL and read back api.json to see
 * what was uploaded. FirstSync boots and signs in; SyncSelected picks a project and syncs it;
 * Downloaded combines the two into a device that already holds "Kitchens 2024". NewRoot prepares a
 * root with edited server data before a Device starts on it. Change writes module-style edits
 * straight into the database so that the next sync uploads them. FailingProxy sits in front of the
 * server and makes one endpoint fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Controls;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace DralaVio.Tests
{
    public class SyncTests
    {
        [Fact]
        public void ListsLocalAndOnlineProjectsAndOnlyLocalOnesOffline()
        {
            string root;
            // The first device syncs the project so that it is stored locally under this root.
            using (var d = new Device())
            {
                root = d.Root;
                FirstSync(d);
                d.Run("tap 1");
                Assert.Equal(new[] { "Kitchens 2024 - Planned Works", "Bathrooms Phase 2 - Not in any group" }, Rows(d));
                d.Run("back");
                SyncSelected(d, "Kitchens 2024");
            }
            // The second device reuses the root but has no housing API server, so the sync list
            // can only show projects already in the local database.
            using (var d = new Device(withApi: false, root: root))
            {
                d.Boot();
                // Signs in without the first-run offer and dismisses the single OK alert.
                d.Run("type 5 surveyor", "type 7 surveyor1", "tap 8", "wait 1000", "answer OK", "tap 1");
                d.Run("tap " + d.N("Sync"), "wait 1000", "tap 1");
                Assert.Equal(new[] { "Kitchens 2024 - Planned Works" }, Rows(d));
            }
        }

        [Fact]
        public void SelectedProjectShowsNameGroupAndAddressStatistics()
        {
            using var d = Downloaded();
            // Gives one downloaded work row a new quantity and a ModifiedOn value in ticks, so the
            // statistics count it as updated.
            Db().Execute("UPDATE WorkIXDAZO SET Quantity = 9, ModifiedOn = " + DateTime.Now.Ticks + " WHERE ComponentId = 'KT201'");
            d.Run("tap 1");
            d.Run("row " + d.N("Kitchens 2024"), "back");
            d.N("Planned Works");
            // Statistic labels are those whose grandparent is a StatisticsView; each one maps its
            // caption to that view's value.
            var stats = d.Host.Items.Where(i => i.Target is Label l && l.Parent?.Parent is StatisticsView)
                .ToDictionary(i => i.Text, i => ((StatisticsView)((Label)i.Target).Parent.Parent).StatsValue);
            Assert.Equal(4, stats["Available"]);
            Assert.Equal(4, stats["Downloaded"]);
            Assert.Equal(1, stats["Updated"]);
        }

        [Fact]
        public void DownloadFillsEveryTableInOneSync()
        {
            // Adds a disabled adaptations referral and an approved variation survey to the seed
            // data before any device starts on it.
            var root = NewRoot(api =>
            {
                var p = api["Projects"][0];
                p["Forms"]["DisabledAdaptationsReferral"] = JsonNode.Parse("[{\"UPRN\":\"kx-2002\",\"TenantName\":\"Al Stone\",\"WorksRequired\":\"Level access shower\"}]");
                p["Variations"]["Surveys"] = JsonNode.Parse("[{\"UPRN\":\"DW|00311|00053\",\"Variations\":[{\"ComponentCode\":\"KT201\",\"SurveyQuantity\":6," +
                    "\"VariationApproved\":true,\"Add\":0,\"Omit\":0,\"AppliesToWork\":\"Kitchen\",\"Photographs\":[]}]}]");
            });
            // Passing the root makes the Device's server read this edited api.json.
            using var d = new Device(root: root);
            FirstSync(d);
            SyncSelected(d, "Kitchens 2024");
            // After the sync the page stays titled "Sync In Progress" and shows the completion
            // alert.
            Assert.Equal("Sync In Progress", d.Host.CurrentPage.Title);
            Assert.Contains("ALERT Sync Complete", d.Screen);
            var db = Db();
            int Count(string from) => db.ReadValue<int>("SELECT COUNT(*) FROM " + from);
            // Row counts per table after one sync, listed in the same order as the table names.
            Assert.Equal(new[] { 1, 4, 3, 2, 4, 5, 5, 3, 5, 7 }, new[] { "LookupProjectIXDAZO", "Address", "TenantDetail", "Appointment", "LookupRateIXDAZO",
                "PlannedWorks", "LookupAssignToIXDAZO", "WorkIXDAZO", "LookupAttributeIXDAZO", "LookupValueIXDAZO" }.Select(Count));
            Assert.Equal(1, Count("TenantDetail T JOIN Address A ON A.Id = T.AddressId WHERE A.UPRN = 'DW|00311|00053' AND T.Surname = 'Hill'"));
            Assert.Equal(1, Count("Address WHERE Safeguard = 1 AND UPRN = 'DW|00311|00055'"));
            // The approved variation with a survey quantity of 6 is applied to the KT201 work row.
            Assert.Equal(1, Count("WorkIXDAZO WHERE ComponentId = 'KT201' AND Approved = 1 AND Quantity = 6"));
            Assert.Equal(1, Count("LookupClassification2IXDAZO WHERE Classification2 = '(NOT CATEGORISED)'"));
            // Each downloaded form row is marked as synced and unmodified, so the next sync has
            // nothing of it to upload.
            foreach (var (form, uprn) in new[] { ("PreEntry", "DW|00311|00053"), ("TenantDetails", "DW|00311|00053"), ("DisabledAdaptations", "kx-2002"),
                ("WhiteGoods", "kx-2001"), ("TenantChoiceKB", "kx-2001") })
                Assert.Equal(1, Count(form + " F JOIN Address A ON A.Id = F.PropertyId WHERE A.UPRN = '" + uprn + "' AND F.LastSyncDate IS NOT NULL AND F.ModifiedOn IS NULL"));
        }

        [Fact]
        public void ARateOrTenantServedTwiceIsStoredOnceAndAKnownCodeForAnotherWorkIsAddedOnTheNextSync()
        {
            string root = NewRoot(api =>
            {
                // Appends a copy of the first entry to both the SOR and the Tenants lists, so the
                // server sends each of those entries twice.
                foreach (var list in new[] { "SOR", "Tenants" }) { var served = api["Projects"][0][list].AsArray(); served.Add(served[0].DeepClone()); }
            });
            using (var d = Downloaded(root))
            {
                SyncSelected(d, "Kitchens 2024");
                Assert.Contains("ALERT Sync Complete", d.Screen);
                // The rate sent twice is stored as one row, and so is the tenant.
                Assert.Equal(1, Db().ReadValue<int>("SELECT COUNT(*) FROM LookupRateIXDAZO WHERE ComponentId = 'EX101'"));
                Assert.Equal(1, Db().ReadValue<int>("SELECT COUNT(*) FROM TenantDetail T JOIN Address A ON A.Id = T.AddressId WHERE A.UPRN = 'DW|00311|00053'"));
            }
            // The first device has been disposed, so the file can be edited before a new server
            // starts on it.
            var api = JsonNode.Parse(File.ReadAllText(Path.Combine(root, "api.json")));
            var item = Item(api["Projects"][0]["Survey"], "DW|00311|00053", "SurveyItems", "KT201").DeepClone();
            // The copy keeps KT201 but is assigned to a different work, so it is a new row rather
            // than a repeat.
            item["AppliesToWork"] = "External";
            api["Projects"][0]["Survey"].AsArray().Single(a => (string)a["UPRN"] == "DW|00311|00053")["SurveyItems"].AsArray().Add(item);
            File.WriteAllText(Path.Combine(root, "api.json"), api.ToJsonString());
            // The new device keeps the database downloaded by the first device and starts a server
            // on the edited file.
            using var d2 = new Device(root: root);
            d2.Boot();
            d2.Run("type 5 surveyor", "type 7 surveyor1", "tap 8", "wait 1000", "answer OK", "tap 1");
            d2.Run("tap " + d2.N("Sync"), "wait 1000", "tap 1");
            d2.Run("row " + d2.N("Kitchens 2024"), "back");
            // "Get latest project" must be switched on for this sync to fetch the new survey item.
            d2.Run("toggle " + d2.N("Get latest project"), "tap " + d2.N("Sync Project"), "answer Yes", "wait 3000");
            // Both KT201 rows now exist, one per work, sorted so the joined text is fixed.
            Assert.Equal("External,Kitchen", Db().ReadValue("SELECT group_concat(AssignTo) FROM (SELECT AssignTo FROM WorkIXDAZO WHERE ComponentId = 'KT201' ORDER BY AssignTo)"));
        }

        [Fact]
        public void UploadSendsQuantitiesPhotosSnaggingAndFormsAndClearsTheirFlags()
        {
            string root;
            using (var d = Downloaded())
            {
                root = d.Root;
                // Creates a PNG that Change records as a new attachment.
                var photo = Photo(d);
                Change(d, photo);
                SyncSelected(d, "Kitchens 2024");
                Assert.Contains("ALERT Sync Complete", d.Screen);
                var p = Api(d)["Projects"][0];
                // The server file holds the quantity changed to 5 in Change.
                Assert.Equal(5m, (decimal)Item(p["Survey"], "DW|00311|00053", "SurveyItems", "KT202")["Quantity"]);
                // Status 402 on EX101 is sent as a snagging item marked complete.
                Assert.True((bool)Item(p["Snagging"], "kx-2001", "Items", "EX101")["WorkIsComplete"]);
                var doc = p["Documents"].AsArray().Single();
                // The photo is uploaded with its file name and its bytes encoded as Base64.
                Assert.Equal(("kx-2002", "photo.png", Convert.ToBase64String(File.ReadAllBytes(photo))), ((string)doc["UPRN"], (string)doc["Filename"], (string)doc["Contents"]));
                var form = p["Forms"]["WhiteAppliances"].AsArray().Single();
                Assert.Equal(("kx-2001", "07700 900111"), ((string)form["UPRN"], (string)form["TenantTelephone"]));
                // The sum of three counts must be 0: no work row still modified or with a
                // different synced quantity, no attachment without a sync date and no modified
                // white goods row.
                Assert.Equal(0, Db().ReadValue<int>("SELECT (SELECT COUNT(*) FROM WorkIXDAZO WHERE ModifiedOn IS NOT NULL OR SyncQuantity <> Quantity) + " +
                    "(SELECT COUNT(*) FROM Attachment WHERE LastSyncDate IS NULL) + (SELECT COUNT(*) FROM WhiteGoods WHERE ModifiedOn IS NOT NULL)"));
            }
            // A second device downloads what the first one uploaded.
            using var d2 = new Device(root: NewRoot(api => { }, Path.Combine(root, "api.json")));
            // The second device's server starts from a copy of the data the first device uploaded.
            FirstSync(d2);
            SyncSelected(d2, "Kitchens 2024");
            // The telephone number written on the first device is downloaded by the second one.
            Assert.Equal("07700 900111", Db().ReadValue("SELECT TenantTelephone FROM WhiteGoods"));
        }

        [Fact]
        public void SyncAllDownloadsNewProjectsAndUploadsDownloadedOnes()
        {
            using var d = Downloaded();
            Change(d, Photo(d));
            // Sync All is confirmed once and is given a longer wait because it covers more than
            // one project.
            d.Run("tap " + d.N("Sync All"), "answer Yes", "wait 4000");
            Assert.Contains("ALERT Sync Complete", d.Screen);
            // The second project, id 102, is downloaded with its three addresses.
            Assert.Equal(3, Db().ReadValue<int>("SELECT COUNT(*) FROM Address WHERE ProjectId = 102"));
            // The form changed in Change was uploaded during the same Sync All.
            Assert.Equal("07700 900111", (string)Api(d)["Projects"][0]["Forms"]["WhiteAppliances"][0]["TenantTelephone"]);
        }

        [Fact]
        public void BacksUpTheDatabaseToThePublicDocumentsFolder()
        {
            using var d = Downloaded();
            // Backs up after confirmation and waits for the completion alert.
            d.Run("tap " + d.N("Backup Database"), "answer Yes");
            Assert.Contains("ALERT Backup Complete", d.Screen);
            // Single requires exactly one backup file matching the name pattern in the emulated
            // public Documents folder.
            var backup = Directory.GetFiles(Path.Combine(d.Root, "storage/emulated/0/Documents/PrivoVoX"), "Lifespan_*.bak").Single();
            // The backup must match the database file byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(d.Root, "databases", LifespanSimpleDatabaseAccess.DATABASE_NAME)), File.ReadAllBytes(backup));
        }

        [Fact]
        public void ServerFailureDuringDownloadIsListedAndLeavesTheDatabaseAsItWas()
        {
            using var d = new Device();
            FirstSync(d);
            // Only requests made after the first sync go through the proxy, and only the GET of
            // the variation works fails.
            Environment.SetEnvironmentVariable("DRALAVIO_API_URL", FailingProxy(d.Api.BaseUrl, "GET", "/Variations/Works"));
            SyncSelected(d, "Kitchens 2024");
            // The error message from the server's body appears in a result row.
            Assert.Contains(d.Host.Items, i => i.Kind == "row" && i.Text.Contains("Database unavailable"));
            Assert.DoesNotContain("Sync Complete", d.Screen);
            Assert.Contains("ALERT Sync Failed", d.Screen);
            // The total of these table counts must be 0: nothing from the failed download is kept.
            Assert.Equal(0, Db().ReadValue<int>("SELECT (SELECT COUNT(*) FROM LookupProjectIXDAZO) + (SELECT COUNT(*) FROM Address) + " +
                "(SELECT COUNT(*) FROM TenantDetail) + (SELECT COUNT(*) FROM LookupRateIXDAZO) + (SELECT COUNT(*) FROM WorkIXDAZO)"));
        }

        [Fact]
        public void FailedUploadKeepsTheModifiedFlagWhileSentItemsLoseTheirs()
        {
            using var d = Downloaded();
            Change(d, Photo(d));
            // Makes only the upload of the white appliances form fail, so the other uploads still
            // reach the server.
            Environment.SetEnvironmentVariable("DRALAVIO_API_URL", FailingProxy(d.Api.BaseUrl, "POST", "/Forms/WhiteAppliances"));
            SyncSelected(d, "Kitchens 2024");
            Assert.Contains(d.Host.Items, i => i.Kind == "row" && i.Text.StartsWith("Form 'WhiteAppliances' could not be uploaded") && i.Text.Contains("Database unavailable"));
            // The form that failed keeps its ModifiedOn, so a later sync will try it again.
            Assert.Equal(1, Db().ReadValue<int>("SELECT COUNT(*) FROM WhiteGoods WHERE ModifiedOn IS NOT NULL"));
            // The work rows sent in the same sync lose their ModifiedOn.
            Assert.Equal(0, Db().ReadValue<int>("SELECT COUNT(*) FROM WorkIXDAZO WHERE ModifiedOn IS NOT NULL"));
            // The server never received the changed telephone number.
            Assert.Null(Api(d)["Projects"][0]["Forms"]["WhiteAppliances"][0]["TenantTelephone"]);
        }

        [Fact]
        public void UploadSendsEachStageStatusToItsEndpointAndMarksSkippedOnesUploaded()
        {
            using var d = Downloaded();
            var work = LifespanTableAccess<EntityWorkIXDAZO>.Create();
            // Inserts one modified work row per status code, each with Quantity 2 and
            // AdjustedQuantity 3.
            foreach (short s in new short[] { 101, 201, 203, 301, 303, 401, 402, 403, 404 })
                work.Insert(new EntityWorkIXDAZO { ProjectId = 101, UPRN = "kx-2002", ComponentId = "C" + s, AssignTo = "Kitchen", Status = s, Quantity = 2, AdjustedQuantity = 3, ModifiedOn = DateTime.Now });
            SyncSelected(d, "Kitchens 2024");
            var p = Api(d)["Projects"][0];
            // Joins the component codes of every item listed under kx-2002 in the given list.
            string Codes(JsonNode list, string items) => string.Join(",", list.AsArray().Where(a => (string)a["UPRN"] == "kx-2002").SelectMany(a => a[items].AsArray()).Select(i => (string)i["ComponentCode"]));
            // Of the inserted rows, only status 101 appears in the survey list; 201 and 301 are
            // sent to no list shown here.
            Assert.Equal("C101", Codes(p["Survey"], "SurveyItems"));
            Assert.Equal("101", (string)Item(p["Survey"], "kx-2002", "SurveyItems", "C101")["Status"]);
            // The variation lists each take one status: 203 goes to surveys, 303 to works and 404
            // to validation.
            Assert.Equal(("C203", "C303", "C404"), (Codes(p["Variations"]["Surveys"], "Variations"), Codes(p["Variations"]["Works"], "Variations"), Codes(p["Variations"]["Validation"], "Variations")));
            // Add is AdjustedQuantity minus Quantity: 3 - 2 = 1.
            Assert.Equal(1m, (decimal)Item(p["Variations"]["Surveys"], "kx-2002", "Variations", "C203")["Add"]);
            var snags = p["Snagging"].AsArray().Single(a => (string)a["UPRN"] == "kx-2002")["Items"].AsArray()
                .Select(i => $"{i["ComponentCode"]}:{i["WorkIsComplete"]}:{i["WorkIsSatisfactory"]?.ToString() ?? "null"}:{i["UpdatedQuantity"]?.ToString() ?? "null"}");
            // Every 40x status is sent as a snag: 401 is incomplete with an updated quantity of 3,
            // 402 is complete and satisfactory, 403 is complete and unsatisfactory, and 404 is
            // complete and satisfactory with quantity 3.
            Assert.Equal(new[] { "C401:false:null:3", "C402:true:true:null", "C403:true:false:null", "C404:true:true:3" }, snags.OrderBy(s => s));
            // Every modified flag is cleared, including on rows that were sent to no endpoint.
            Assert.Equal(0, Db().ReadValue<int>("SELECT COUNT(*) FROM WorkIXDAZO WHERE ModifiedOn IS NOT NULL"));
        }

        // Boots, signs in as surveyor and takes the first-run offer to the Sync page.
        static void FirstSync(Device d)
        {
            d.Boot();
            // Signs in, accepts the first-run offer to open the Sync page and dismisses the OK
            // alert.
            d.Run("type 5 surveyor", "type 7 surveyor1", "tap 8", "wait 2000", "answer Yes", "answer OK", "wait 500");
        }

        // Picks the project in the Sync page's list and syncs it with its default switches.
        static void SyncSelected(Device d, string project)
        {
            // Taps the first item to open the project list.
            d.Run("tap 1");
            d.Run("row " + d.N(project), "back");
            // Confirms the sync and waits three seconds for it to finish.
            d.Run("tap " + d.N("Sync Project"), "answer Yes", "wait 3000");
        }

        static Device Downloaded(string root = null)
        {
            // If setup fails, the device is disposed before the exception is rethrown, so its host
            // and server are not left running.
            var d = new Device(root: root);
            try
            {
                FirstSync(d);
                SyncSelected(d, "Kitchens 2024");
                // Dismisses the completion alert, then leaves the sync page through its Finished
                // button.
                d.Run("answer Ok");
                d.Run("tap " + d.Host.Items.Single(i => i.Kind == "button" && i.Text == "Finished").Number, "wait 500");
                return d;
            }
            catch { d.Dispose(); throw; }
        }

        static string[] Rows(Device d) => d.Host.Items.Where(i => i.Kind == "row").Select(i => i.Text).ToArray();

        /// <summary>
        /// Opens the app's database through the same access class the app uses.
        /// </summary>
        static LifespanSimpleDatabaseAccess Db() => LifespanSimpleDatabaseAccess.Create();

        /// <summary>
        /// Reads the server's data file again on each call, so uploads made since the last read are
        /// included.
        /// </summary>
        static JsonNode Api(Device d) => JsonNode.Parse(File.ReadAllText(Path.Combine(d.Root, "api.json")));

        /// <summary>
        /// Single throws unless the UPRN and the component code each match exactly one entry.
        /// </summary>
        static JsonNode Item(JsonNode list, string uprn, string items, string code) =>
            list.AsArray().Single(a => (string)a["UPRN"] == uprn)[items].AsArray().Single(i => (string)i["ComponentCode"] == code);

        // A device root whose housing API starts from the given data file (the seed by default), changed by edit.
        static string NewRoot(Action<JsonNode> edit, string data = null)
        {
            var root = Path.Combine(Path.GetTempPath(), "dralavio-test-" + Guid.NewGuid().ToString("N"));
            // Starts from the given data file, or from the server's seed file when none is given.
            var api = JsonNode.Parse(File.ReadAllText(data ?? HousingApiServer.SeedFile));
            edit(api);
            Directory.CreateDirectory(root);
            // The Device later started on this root uses api.json as its server data.
            File.WriteAllText(Path.Combine(root, "api.json"), api.ToJsonString());
            return root;
        }

        static string Photo(Device d)
        {
            var path = Path.Combine(d.Root, "photo.png");
            using var bitmap = new SKBitmap(64, 48);
            bitmap.Erase(SKColors.Teal);
            // Writes a 64 by 48 solid-colour PNG.
            File.WriteAllBytes(path, SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100).ToArray());
            return path;
        }

        // What the modules write: a changed budget quantity, a stage 4 review, a new photo and a changed white goods form.
        static void Change(Device d, string photo)
        {
            // ModifiedOn is written as DateTime ticks in these raw updates.
            var now = DateTime.Now.Ticks;
            var db = Db();
            // Changes a budget quantity, the change the upload test expects on the server as 5.
            db.Execute("UPDATE WorkIXDAZO SET Quantity = 5, ModifiedOn = " + now + " WHERE ComponentId = 'KT202'");
            db.Execute("UPDATE WorkIXDAZO SET Status = 402, ModifiedOn = " + now + " WHERE ComponentId = 'EX101'");
            // Has no WHERE clause, so every white goods row gets the new number and is marked
            // modified.
            db.Execute("UPDATE WhiteGoods SET TenantTelephone = '07700 900111', ModifiedOn = " + now);
            // The new attachment has no sync date, so the next upload sends it as a document.
            LifespanTableAccess<EntityAttachment>.Create().Insert(new EntityAttachment { PropertyId = db.ReadValue<int>("SELECT Id FROM Address WHERE UPRN = 'kx-2002'"),
                FileName = photo, Description = "Worktop", AttachmentType = "Project - Building Components", CreatedOn = DateTime.Now });
        }

        // Stands between the app and the housing API and answers one method and path ending with a 500 and a BasicError body.
        static string FailingProxy(string target, string method, string failing)
        {
            // Binding a listener to port 0 makes the system pick a free loopback port; the port is
            // read and then released for the HTTP listener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            var http = new HttpListener();
            // HttpListener prefixes must end with "/", which is why the URL keeps it here.
            http.Prefixes.Add(url);
            http.Start();
            var client = new HttpClient();
            // Serves requests in the background until the listener stops.
            Task.Run(async () =>
            {
                while (http.IsListening)
                {
                    var c = await http.GetContextAsync();
                    byte[] body;
                    // The path is matched at its end and without regard to case, so any base path
                    // in front of the failing endpoint still matches.
                    if (c.Request.HttpMethod == method && c.Request.RawUrl.EndsWith(failing, StringComparison.OrdinalIgnoreCase))
                    {
                        c.Response.StatusCode = 500;
                        // A 500 with a JSON body in the form the app shows as an error message.
                        body = Encoding.UTF8.GetBytes("{\"Message\":\"Database unavailable\",\"Code\":500}");
                    }
                    else
                    {
                        // Any other request is forwarded to the real server with the same method
                        // and path.
                        var request = new HttpRequestMessage(new HttpMethod(c.Request.HttpMethod), target + c.Request.RawUrl);
                        // The Authorization header is copied so the forwarded call is still signed
                        // in.
                        request.Headers.TryAddWithoutValidation("Authorization", c.Request.Headers["Authorization"]);
                        // Any request body is forwarded as UTF-8 JSON text.
                        if (c.Request.HasEntityBody) request.Content = new StringContent(new StreamReader(c.Request.InputStream).ReadToEnd(), Encoding.UTF8, "application/json");
                        var response = await client.SendAsync(request);
                        c.Response.StatusCode = (int)response.StatusCode;
                        body = await response.Content.ReadAsByteArrayAsync();
                    }
                    c.Response.ContentType = "application/json; charset=utf-8";
                    c.Response.OutputStream.Write(body);
                    c.Response.Close();
                }
            });
            // The trailing slash is removed to give a base URL in the same form the app builds its
            // paths from.
            return url.TrimEnd('/');
        }
    }
}
