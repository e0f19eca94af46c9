/*
 * Builds a list cell for one address record: the UPRN, a statistics string and a selection switch
 * on one row, with the address text beneath, all bound by property name to the cell's binding
 * context. AddressCellData is the shape of that context; its Selected value flows both ways
 * through the switch, and toggling the switch also touches the shared UserInterface address list
 * state.
 */
using DralaVio.Common;
using Xamarin.Forms;

namespace DralaVio.ViewModels
{
    public class AddressCell : ViewCell
    {

        public AddressCell()
        {
            // One medium size is computed once and used by all three labels so the text in the
            // cell stays uniform.
            double fontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            Label lblUPRN = new Label
            {
                FontSize = fontSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = UserInterface.objColorLabelEnabled,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // Binding paths must match AddressCellData property names exactly; a mismatched name
            // binds silently to nothing and leaves the label empty.
            lblUPRN.SetBinding(Label.TextProperty, "UPRN");

            Label lblStatistics = new Label
            {
                FontSize = fontSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = UserInterface.objColorPass,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            lblStatistics.SetBinding(Label.TextProperty, "Statistics");

            Switch swSelected = new Switch();
            // Device.OnPlatform takes iOS, Android and Windows Phone values in that order, so only
            // on Android is the switch drawn at 1.4 times size.
            swSelected = new Switch
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Scale = Device.OnPlatform<double>(1.0, 1.4, 1.0)
            };
            swSelected.SetBinding(Switch.IsToggledProperty, "Selected");
            swSelected.Toggled += swSelected_Toggled;

            StackLayout stackLayout1 = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 0, 0),
                Spacing = 10,
                Children =
                {
                    lblUPRN,
                    lblStatistics,
                    swSelected
                }
            };

            Label lblAddress = new Label
            {
                FontSize = fontSize,
                FontAttributes = FontAttributes.None,
                TextColor = UserInterface.objColorLabelEnabled,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            lblAddress.SetBinding(Label.TextProperty, "Address");

            StackLayout stackLayoutMain = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5, 5, 5, 5),
                Spacing = 0,
                Children = { stackLayout1, lblAddress }
            };

            stackLayoutMain.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
            View = stackLayoutMain;
        }

        #region Event handlers
        private void swSelected_Toggled(object sender, ToggledEventArgs e)
        {
            // The shared flag is raised and the list disabled, then both are put straight back, so
            // after the handler the flag is false and the list enabled whatever they were before.
            UserInterface.AddressList_ItemToggled = true;
            UserInterface.AddressList.IsEnabled = false;
            UserInterface.AddressList_ItemToggled = false;
            UserInterface.AddressList.IsEnabled = true;
        }
        #endregion
    }

    public class AddressCellData : ObservableObject
    {
        bool bSelected;
        public int PropertyId { get; set; }
        public string UPRN { get; set; }
        public string Statistics { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Only Selected raises PropertyChanged, so it is the only field whose later changes reach
        /// a bound cell; the others show what they held when the cell was bound.
        /// </summary>
        public bool Selected
        {
            get { return bSelected; }
            set
            {
                bSelected = value;
                OnPropertyChanged("Selected");
            }
        }

        public Color BackgroundColor { get; set; }
    }

}
