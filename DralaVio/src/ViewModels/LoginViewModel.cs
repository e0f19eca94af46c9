/*
 * Drives the login screen: OnLogin checks the entered credentials through Authenticate, records
 * the user with User.LogUserIn on success and hands control to the ILoginManager given to
 * SetLoginManager, or shows the failure reason otherwise. CanLogin and IsBusy bracket each
 * attempt.
 */
using DralaVio.Core;
using DralaVio.Core.Dependency;
using DralaVio.Util;
using System.Windows.Input;
using Xamarin.Forms;

namespace DralaVio.ViewModels
{
    class LoginViewModel : ViewModelBase
    {
        private ILoginManager mLoginManager;

        private bool mCanLogin;

        public string Username { get; set; }
        public string Password { get; set; }
        public string AppVersion
        {
            get
            {
                IServiceUtility utility = DependencyService.Get<IServiceUtility>();
                string sErrorSource = "";
                if(utility != null)
                { 
                    sErrorSource = utility.AppVersion();
                }

                // With no IServiceUtility registered the version part is empty, so the text starts
                // with "v (" followed by the mode name.
                return string.Format("v{0} ({1})", sErrorSource, Config.Mode.ToString());
            }
        }
        public bool CanLogin
        {
            get { return mCanLogin; }
            private set
            {
                mCanLogin = value;
                OnPropertyChanged("CanLogin");
            }
        }

        public ICommand LoginCommand { get; private set; }

        public LoginViewModel()
        {
            this.CanLogin = true;
            this.LoginCommand = new Command(this.OnLogin);
        }

        private async void OnLogin()
        {
            this.IsBusy = true;
            // CanLogin stays false while the await runs, so a UI bound to it blocks a second
            // attempt until this one ends either way.
            this.CanLogin = false;

            Authenticate auth = new Authenticate();

            if (await auth.AuthenticateUser(Username, Password))
            {
                // Log the user in
                User.LogUserIn(auth.UserId);

                // Without an earlier SetLoginManager call a successful login records the user but
                // no page change follows; App, as ILoginManager, switches to the main page.
                if (this.mLoginManager != null)
                {
                    this.mLoginManager.LoggedIn();
                }
            }
            else
            {
                // Report the error
                this.InErrorState = true;
                this.ErrorMessage = auth.FailedToAuthenticateReason;
            }

            this.IsBusy = false;
            this.CanLogin = true;
        }

        public void SetLoginManager(ILoginManager lm)
        {
            this.mLoginManager = lm;
        }
    }
}
