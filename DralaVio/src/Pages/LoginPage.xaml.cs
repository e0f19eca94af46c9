/*
 * Builds a sign-in form in code on a grid, checks that a username and password were entered,
 * authenticates them through Core.Authenticate, and on success records the user in Core.User and
 * tells the injected login manager. The intRow counter tracks the next free grid row as each
 * control is added in order. When the page appears, a stored auto sign-in can log the user in
 * without showing the form. The same manager is handed to the view model; if it is null,
 * OnAppearing skips auto sign-in and OnLogin only returns false.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using DralaVio.Common;
using DralaVio.Util;

namespace DralaVio.Pages
{
    public partial class LoginPage : ContentPage
    {
        // objects
        private ILoginManager mLoginManager = null;

        // declare variables
        private int intRow;

        // Toolbar Items
        private ToolbarItem objHelp;

        // Labels
        private Label lblHeader;
        private LabelEx lblUsername;
        private LabelEx lblPassword;

        // Entry boxes
        private EntryEx entUsername;
        private EntryEx entPassword;

        // buttons
        private ButtonEx btnLogin;
        private ButtonEx btnRegister;

        // switch
        private Switch switchStayLoggedIn;

        // activity indicator
        private ActivityIndicator objIndicator;




        /// <summary>
        /// Controls are placed in this row order: header 0, username 1, password 2, separator 4,
        /// Sign in 6, keep-me-signed-in 7, activity indicator 8. Rows 3 and 5 are left empty as
        /// spacing.
        /// </summary>
        public LoginPage(ILoginManager manager)
        {
            InitializeComponent();

            this.BindingContext = new ViewModels.LoginViewModel();
            // This is the same manager instance given to the view model below, so the page and the
            // view model report sign-ins to one object.
            mLoginManager = manager;
            (BindingContext as ViewModels.LoginViewModel).SetLoginManager(manager);

            // set content page title
            Title = "Lifespan Projects Mobile";

            // Toolbar Items
            ToolbarItems.Add(new ToolbarItem() { Text = Device.OnPlatform<string>("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) });

            // Help is added after the separator item, so it appears to its right in the toolbar.
            objHelp = new ToolbarItem() { Text = "Help", Command = new Command(Help_Clicked) };
            this.ToolbarItems.Add(objHelp);


            // set background color
            this.GridContent.BackgroundColor = UserInterface.objColorGrid;

            // initialize variables
            intRow = 0;

            // create contents
            lblHeader = UserInterface.CreateLabelHeader("Lifespan Projects Software Account (Sign In)");
            // The right and bottom values are exclusive, so the header spans columns 0 to 2 of a
            // single row.
            GridContent.Children.Add(lblHeader, 0, 3, intRow, intRow + 1);
            intRow++;

            lblUsername = UserInterface.CreateLabelEx("Username :");
            GridContent.Children.Add(lblUsername, 0, intRow);
            entUsername = UserInterface.CreateEntryText(500);
            entUsername.Placeholder = "(Username is Required)";
            entUsername.Keyboard = Keyboard.Plain;
            GridContent.Children.Add(entUsername, 1, intRow);
            intRow++;

            // create shading behind Password
            BoxView iBoxView = UserInterface.CreateShading();
            // The shading is added before the password label and entry so that the later children
            // draw on top of it.
            GridContent.Children.Add(iBoxView, 0, 3, intRow, intRow + 1);

            lblPassword = UserInterface.CreateLabelEx("Password :");
            GridContent.Children.Add(lblPassword, 0, intRow);
            entPassword = UserInterface.CreateEntryText(500);
            entPassword.IsPassword = true;
            entPassword.Keyboard = Keyboard.Default;
            entPassword.Placeholder = "(Password is Required)";
            GridContent.Children.Add(entPassword, 1, intRow);
            // Adding 2 leaves row 3 blank between the password row and the separator.
            intRow += 2;

            BoxView iBoxView1 = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 3);
            GridContent.Children.Add(iBoxView1, 0, 3, intRow, intRow + 1);
            intRow += 2;

            btnLogin = UserInterface.CreateButtonCamera("Sign in", 200);
            btnLogin.HorizontalOptions = LayoutOptions.StartAndExpand;
            // The bool returned by OnLogin is discarded here; the alert shown inside OnLogin is
            // the only feedback.
            btnLogin.Command = new Command(async () => { await OnLogin(); });
            GridContent.Children.Add(btnLogin, 0, intRow);
            intRow++;

            // add keep me signed in switch
            StackLayout stackKeepMeLoggedIn = new StackLayout();
            stackKeepMeLoggedIn.Orientation = StackOrientation.Horizontal;
            stackKeepMeLoggedIn.HorizontalOptions = LayoutOptions.StartAndExpand;
            stackKeepMeLoggedIn.VerticalOptions = LayoutOptions.EndAndExpand;
            // The switch starts off, so a user id is stored for auto sign-in only when the user
            // turns it on before signing in.
            switchStayLoggedIn = new Switch { IsToggled = false };
            switchStayLoggedIn.HorizontalOptions = LayoutOptions.Start;
            switchStayLoggedIn.VerticalOptions = LayoutOptions.EndAndExpand;
            LabelEx lblKeepMeLoggedIn = UserInterface.CreateLabelEx("Keep me signed in");
            lblKeepMeLoggedIn.HorizontalOptions = LayoutOptions.StartAndExpand;
            stackKeepMeLoggedIn.Children.Add(switchStayLoggedIn);
            stackKeepMeLoggedIn.Children.Add(lblKeepMeLoggedIn);
            GridContent.Children.Add(stackKeepMeLoggedIn, 0, 3, intRow, intRow + 1);
            intRow++;

            objIndicator = UserInterface.CreateActivityIndicator();
            this.GridContent.Children.Add(objIndicator, 0, 3, intRow, intRow + 1);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
        }

        protected override void OnAppearing()
        {
            if (mLoginManager != null)
            {
                // After a successful auto sign-in the method returns before base.OnAppearing is
                // called.
                if (CheckAutoLogIn())
                    return;
            }

            base.OnAppearing();
        }

        /// <summary>
        /// Returns true only when authentication succeeds. Empty input or a failed authentication
        /// shows an alert with the reason and returns false; a null manager returns false with no
        /// alert.
        /// </summary>
        public async Task<bool> OnLogin()
        {
            bool bOK = false;
            string strMsg;

            if (mLoginManager != null)
            {
                // get the username and password
                string strUsername = entUsername.Text;
                string strPassword = entPassword.Text;

                strMsg = "";
                // check the username
                if ((strUsername == null) || (strUsername == ""))
                    strMsg = "Invalid Username";
                else if ((strPassword == null) || (strPassword == ""))
                    strMsg = "Invalid Password";
                else
                {
                    // input is OK
                    bOK = true;
                }

                if (bOK)
                {
                    // While the request is awaited, the inputs and button are disabled and the
                    // grid is dimmed to half opacity. Both outcomes below restore them.
                    objIndicator.IsRunning = true;
                    entUsername.IsEnabled = false;
                    entPassword.IsEnabled = false;
                    btnLogin.IsEnabled = false;
                    GridContent.Opacity = .5;
                    Core.LifespanLogger.Debug("Authenticating username " + strUsername);

                    // send the username and password to the API for authentication
                    Core.Authenticate authenticate = new Core.Authenticate();
                    bOK = await authenticate.AuthenticateUser(strUsername, strPassword);
                    if (bOK)
                    {
                        // if user wants to stay logged in, we will store their user id
                        if (switchStayLoggedIn.IsToggled)
                            authenticate.SetAutoLogIn(authenticate.UserId);

                        // log the user in
                        LogInUser(authenticate.UserId);

                        strMsg = "Your Login was Successful.";
                    }
                    else
                    {
                        // A reason supplied by the authenticator is shown in preference to the
                        // generic message.
                        if (!String.IsNullOrWhiteSpace(authenticate.FailedToAuthenticateReason))
                            strMsg = authenticate.FailedToAuthenticateReason;
                        else
                            strMsg = "Your Login Attempt was Unsuccessful.  Please Try Again...";
                        // Only the password is cleared after a failure; the username stays for
                        // another attempt.
                        entPassword.Text = "";
                    }

                    entUsername.IsEnabled = true;
                    entPassword.IsEnabled = true;
                    btnLogin.IsEnabled = true;
                    GridContent.Opacity = 1;
                    objIndicator.IsRunning = false;
                }

                // One alert covers every outcome: the validation message, the success message, or
                // the failure reason.
                await this.DisplayAlert("Lifespan Projects Mobile", strMsg, "OK");
            }

            return bOK;
        }

        /// <summary>
        /// Shows an alert only for an invalid network connection or an invalid URL; any other
        /// result shows nothing.
        /// </summary>
        protected async Task Register()
        {
            // open Lifespan Software Project Webpage in Internet Browser
            UserInterface.NetworkConnection enumResult =  UserInterface.OpenURL_QuanoVioRegistration();

            if (enumResult == UserInterface.NetworkConnection.InvalidNetworkConnection)
                UserInterface.Alert_InvalidNetworkConnection();
            else if (enumResult == UserInterface.NetworkConnection.InvalidURL)
                UserInterface.Alert_InvalidURL();
        }


        protected void Help_Clicked()
        {
            // launch Lifespan Projects Software Help Web Site
            UserInterface.OpenHelp();
        }



        /// <summary>
        /// IsAutoLogInActive fills iUserId through ref; the -1 start value is replaced only when it
        /// reports true, and only then is that id logged in.
        /// </summary>
        private bool CheckAutoLogIn()
        {
            int iUserId = -1;

            if (Core.Authenticate.IsAutoLogInActive(ref iUserId))
            {
                LogInUser(iUserId);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Records the user in Core.User before notifying the manager. Both callers reach this only
        /// after checking that mLoginManager is not null.
        /// </summary>
        private void LogInUser(int userId)
        {
            Core.User.LogUserIn(userId);
            mLoginManager.LoggedIn();
        }
    }
}
