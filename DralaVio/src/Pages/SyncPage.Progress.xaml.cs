/*
 * Page that binds a SyncProgressViewModel and awaits its RunAction each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DralaVio.ViewModels;

namespace DralaVio.Pages
{
    /// <summary>
    /// UI for the Sync Progress.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SyncPage_Progress : ContentPage
    {
        /// <summary>
        /// Chains to the parameterless constructor so the XAML is loaded before the view model is
        /// bound.
        /// </summary>
        public SyncPage_Progress(SyncProgressViewModel vm) : this()
        {
            BindingContext = vm;
        }

        /// <summary>
        /// .ctor
        /// </summary>
        public SyncPage_Progress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// On appear override.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // A page built without a view model skips the action.
            if (BindingContext != null)
                await (BindingContext as SyncProgressViewModel).RunAction();
        }
    }
}
