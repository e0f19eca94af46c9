/*
 * Builds a list-view group header: one bold label, bound to the bound item's "FirstLetter"
 * property, inside a shaded vertical stack that is 30 units tall.
 */
using Xamarin.Forms;

using DralaVio.Core;
using DralaVio.Common;

namespace DralaVio.ViewModels
{
    public class PropertyAttributeHeaderCell : ViewCell
    {

        public PropertyAttributeHeaderCell()
        {
            double dblFontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            // The same value sets the cell's Height and the stack's HeightRequest, so change both
            // together through this variable.
            int intHeight = 30;
            
           
            this.Height = intHeight;




            Label objLabelFirstLetter = new Label()
            {
                FontSize = dblFontSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = UserInterface.objColorLabelEnabled,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            // A bound item with no FirstLetter property leaves the label empty.
            objLabelFirstLetter.SetBinding(Label.TextProperty, "FirstLetter");


            StackLayout baseStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = UserInterface.objColorBgListViewHeader,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5, 2, 5, 2),
                Spacing = 0,
                HeightRequest = intHeight,
                Children = { objLabelFirstLetter }
            };

            View = baseStackLayout;
        }

    }
}
