/*
 * xUnit tests that drive the app's sign-in through a scripted Device harness and then check the
 * alerts shown, the page reached and the rows stored. Several tests sign in online on a first
 * Device, dispose it, and boot a second Device on the same Root. That second device sees what the
 * first one stored, and can run with the API off to test offline sign-in. The api.json in Root
 * supplies the served values that stored rows are compared against, and editing it changes what
 * the server answers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core;
using DralaVio.Core.Sync;
using DralaVio.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using XApplication = Xamarin.Forms.Application;

namespace DralaVio.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SignsInOnlineStoresTheUserAndModulesAndOpensTheMainPage()
        {
            using var d = new Device();
            d.Boot();
            SignIn(d, "surveyor", "surveyor1");
            Assert.Contains("Your Login was Successful.", Alerts(d));
            // After a successful sign-in, the main page sits inside the NavigationPage set as the
            // application's MainPage. The sign-in page is checked through Host.CurrentPage
            // instead.
            Assert.IsType<MainPage>(((NavigationPage)XApplication.Current.MainPage).CurrentPage);
            var user = LifespanTableAccess<EntityUser>.Create().Find(u => u.Username == "surveyor").Single();
            // Reads the served record for the same user from the device's api.json so stored
            // values can be compared with what the server sent.
            var served = JsonNode.Parse(File.ReadAllText(Path.Combine(d.Root, "api.json")))["Users"].AsArray().First(u => (string)u["Username"] == "surveyor");
            Assert.Equal(("Sam", "Ward", "Northgate Homes"), (user.Forename, user.Surname, user.CompanyName));
            Assert.Equal((string)served["AccessToken"], user.AccessToken);
            Assert.Equal((string)served["PasswordHash"], user.PasswordHash);
            var modules = LifespanTableAccess<EntityModules>.Create().Find(m => m.UserId == user.Id).Select(m => m.Module);
            // Both sides are sorted, so the module order the server sent does not matter.
            Assert.Equal(served["Modules"].AsArray().Select(m => (string)m).OrderBy(m => m), modules.OrderBy(m => m));
        }

        /// <summary>
        /// A null argument leaves that field untouched. Empty fields are rejected before any server
        /// call, while a wrong password gets the server's own message. Equal against a one-element
        /// array also proves that no other alert appeared.
        /// </summary>
        [Theory]
        [InlineData(null, null, "Invalid Username")]
        [InlineData("surveyor", null, "Invalid Password")]
        [InlineData("surveyor", "surveyor2", "The user name or password is incorrect.")]
        public void RefusedSignInShowsTheReasonClearsThePasswordAndStays(string user, string password, string reason)
        {
            using var d = new Device();
            d.Boot();
            SignIn(d, user, password);
            Assert.Equal(new[] { reason }, Alerts(d));
            Assert.IsType<LoginPage>(d.Host.CurrentPage);
            // The expected text is an empty value followed by the entry's placeholder, so the
            // refused password was cleared.
            Assert.Equal("\"\" ((Password is Required))", d.Host.Items.Single(i => i.Kind == "entry" && i.Text.Contains("Password")).Text);
            // A refused sign-in stores no user row.
            Assert.Empty(LifespanTableAccess<EntityUser>.Create().Find(u => u.Username == "surveyor"));
        }

        [Fact]
        public void SignsInOfflineWithTheStoredPasswordOnly()
        {
            string root;
            // The online device is disposed before a second Device opens the same root, which then
            // holds the stored user.
            using (var online = new Device()) { online.Boot(); SignIn(online, "surveyor", "surveyor1"); root = online.Root; }
            using var d = new Device(withApi: false, root: root);
            d.Boot();
            // With no API, a password that does not match the stored user is refused with a "Could
            // not log you in" alert.
            SignIn(d, "surveyor", "surveyor2");
            Assert.IsType<LoginPage>(d.Host.CurrentPage);
            Assert.StartsWith("Could not log you in", Alerts(d).Single());
            // Dismisses that alert before trying again.
            d.Run("answer OK");
            // Null keeps "surveyor" in the username field from the earlier attempt, so only the
            // password is retyped.
            SignIn(d, null, "surveyor1");
            Assert.Contains("Your Login was Successful.", Alerts(d));
            Assert.Equal("surveyor", User.LoggedInUser.Username);
            Assert.IsType<MainPage>(((NavigationPage)XApplication.Current.MainPage).CurrentPage);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void KeepMeSignedInDecidesWhereTheNextStartLands(bool keep)
        {
            string root;
            // The switch state chosen here is what the second boot on the same root reads.
            using (var first = new Device()) { first.Boot(); SignIn(first, "inspector", "inspector1", keep); root = first.Root; }
            using var d = new Device(root: root);
            d.Boot();
            if (keep)
            {
                Assert.IsType<MainPage>(((NavigationPage)XApplication.Current.MainPage).CurrentPage);
                Assert.Equal("inspector", User.LoggedInUser.Username);
            }
            else Assert.IsType<LoginPage>(d.Host.CurrentPage);
        }

        [Fact]
        public void SignOutMakesTheSessionGuestAndSignInReturnsToTheSignInPage()
        {
            string root;
            using (var first = new Device())
            {
                first.Boot();
                SignIn(first, "surveyor", "surveyor1", keep: true);
                // Queues replies to pending dialogs, No and then OK, ahead of opening the side
                // menu.
                first.Run("answer No", "answer OK", "tap " + first.N("open the side menu"));
                first.Run("tap " + first.N("Sign out"));
                Assert.True(User.IsUserGuest);
                first.Run("tap " + first.N("Sign in"));
                Assert.IsType<LoginPage>(first.Host.CurrentPage);
                root = first.Root;
            }
            // This boot lands on the sign-in page even though keep was set before, so signing out
            // ended the kept session.
            using var d = new Device(root: root);
            d.Boot();
            Assert.IsType<LoginPage>(d.Host.CurrentPage);
        }

        [Fact]
        public void FirstSignInOffersToSyncProjectsAndYesOpensTheSyncPage()
        {
            using var d = new Device();
            d.Boot();
            SignIn(d, "inspector", "inspector1");
            Assert.Contains("You have not synchronised your projects yet.\n\nDo you wish to do this now?", Alerts(d));
            // The pause gives the Yes answer time to navigate to the sync page.
            d.Run("answer Yes", "wait 500");
            Assert.IsType<SyncPage>(((NavigationPage)XApplication.Current.MainPage).CurrentPage);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("AccessToken")]
        [InlineData("PasswordHash")]
        public void SyncCallsCarryTheAppsSignatureWhichTheServerChecks(string wrongColumn)
        {
            using var d = new Device();
            d.Boot();
            SignIn(d, "surveyor", "surveyor1");
            if (wrongColumn != null)
            {
                // Overwrites one credential column of the stored user straight in the local SQLite
                // file. The value is bound through the parameter, and only the column name comes
                // from the test data.
                using (var db = new SQLite.SQLiteConnection(Path.Combine(d.Root, "databases", "fendalix.db")))
                    db.Execute($"UPDATE User SET {wrongColumn} = ?", "0123456789abcdef");
                // Logs the same user in again by Id after the edit, so the sync call is made with
                // the altered row.
                User.LogUserIn(User.LoggedInUser.Id);
            }
            // Task.Run wraps any failure in an AggregateException. The SyncException inside it
            // holds the server's refusal as its own inner exception.
            var call = Task.Run(() => new Sync().GetProjects());
            if (wrongColumn == null)
                Assert.Equal(new[] { "Bathrooms Phase 2", "Kitchens 2024" }, call.Result.Select(p => p.Name).OrderBy(n => n));
            else
                Assert.Contains("signature is not valid", Assert.IsType<SyncException>(Assert.Throws<AggregateException>(() => call.Wait()).InnerException).InnerException.Message);
        }

        /// <summary>
        /// The upper-case name still signs in, so the stored username is matched without regard to
        /// case. The inspector was never stored on this root and fails.
        /// </summary>
        [Theory]
        [InlineData("surveyor", "surveyor1", true)]
        [InlineData("SURVEYOR", "surveyor1", true)]
        [InlineData("surveyor", "surveyor2", false)]
        [InlineData("inspector", "inspector1", false)]
        public void WithTheServerDownOnlyAStoredUsersMatchingHashSignsIn(string user, string password, bool signedIn)
        {
            string root;
            using (var online = new Device()) { online.Boot(); SignIn(online, "surveyor", "surveyor1"); root = online.Root; }
            // With the API off, every case reports "Connection refused" as its reason, even when
            // the stored hash lets the user in.
            using var d = new Device(withApi: false, root: root);
            d.Boot();
            var auth = new Authenticate();
            Assert.Equal(signedIn, Task.Run(() => auth.AuthenticateUser(user, password)).Result);
            // UserId is the stored row's Id on success and 0 on failure.
            Assert.Equal(signedIn ? LifespanTableAccess<EntityUser>.Create().Find(u => u.Username == "surveyor").Single().Id : 0, auth.UserId);
            Assert.Contains("Connection refused", auth.FailedToAuthenticateReason);
        }

        [Fact]
        public void AStoredUserWhosePasswordTheServerNowRefusesIsNotSignedIn()
        {
            string root;
            using (var online = new Device()) { online.Boot(); SignIn(online, "surveyor", "surveyor1"); root = online.Root; }
            var file = Path.Combine(root, "api.json");
            var api = JsonNode.Parse(File.ReadAllText(file));
            // Changes the hash the server holds, so the password the device stored is now refused
            // online.
            api["Users"].AsArray().First(u => (string)u["Username"] == "surveyor")["PasswordHash"] = "changed";
            File.WriteAllText(file, api.ToJsonString());
            using var d = new Device(root: root);
            d.Boot();
            var auth = new Authenticate();
            // While the server is reachable, its refusal wins over a locally stored user with a
            // matching hash.
            Assert.False(Task.Run(() => auth.AuthenticateUser("surveyor", "surveyor1")).Result);
            Assert.Equal("The user name or password is incorrect.", auth.FailedToAuthenticateReason);
        }

        /// <summary>Types the user name and password (null leaves a field as it is), sets the switch and taps Sign in.</summary>
        static void SignIn(Device d, string user, string password, bool keep = false)
        {
            // N finds an item's number by its text, here the entry's placeholder.
            if (user != null) d.Run($"type {d.N("Username is Required")} {user}");
            if (password != null) d.Run($"type {d.N("Password is Required")} {password}");
            // Toggles the first switch on the page, the only one these tests use.
            if (keep) d.Run("toggle " + d.Host.Items.First(i => i.Kind == "switch").Number);
            // The one-second wait lets the sign-in finish and its dialogs appear before the caller
            // checks them.
            d.Run("tap " + d.N("Sign in"), "wait 1000");
        }

        /// <summary>
        /// Keeps only alert dialogs, in the order shown, and drops other dialog kinds.
        /// </summary>
        static string[] Alerts(Device d) => d.Host.Dialogs.OfType<AlertArguments>().Select(a => a.Message).ToArray();
    }
}
