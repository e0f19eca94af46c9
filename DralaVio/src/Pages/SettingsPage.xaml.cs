/*
 * Code-behind for the settings page; its constructor only loads the XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DralaVio.Core;
using DralaVio.Common;

namespace DralaVio.Pages
{
    public partial class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            InitializeComponent();
        }
    }
}
