/*
 * Code-behind for a Xamarin.Forms content page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DralaVio.Controls;
using DralaVio.ViewModels;

namespace DralaVio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SyncPage_Detail : ContentPage
    {
        public SyncPage_Detail()
        {
            // Builds the controls declared in the page's XAML; named elements stay unset until
            // this runs.
            InitializeComponent();
        }

    }
}
