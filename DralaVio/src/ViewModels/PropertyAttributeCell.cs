/*
 * Builds the row template for a property-attribute list: a header row with the type, status and
 * copy mark, then location, attribute and value lines stacked below it. Each label reads its text
 * and size, and some of its colours, through bindings by property name to the BindingContext,
 * which is a PropertyAttributeCellData. The fixed colours come from UserInterface. The data
 * object, not this template, decides which of the location and attribute lines is shown.
 */
namespace DralaVio.ViewModels
{
	using Xamarin.Forms;

	using DralaVio.Common;


	public class PropertyAttributeCell : ViewCell
	{
		public PropertyAttributeCell()
		{
			Label objTypeLabel = new Label
								{
									FontAttributes = FontAttributes.Bold,
									TextColor = UserInterface.objColorLabelEnabled,
									HorizontalOptions = LayoutOptions.FillAndExpand
								};
			// Binding paths are plain strings, so renaming a property on the data class fails
			// neither at build nor at run time; the label just keeps its default.
			objTypeLabel.SetBinding(Label.TextProperty, "_Type");
			objTypeLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objStatusLabel = new Label
									{
										FontAttributes = FontAttributes.Bold,
										TextColor = UserInterface.objColorDralaVio,
										HorizontalOptions = LayoutOptions.End
									};
			objStatusLabel.SetBinding(Label.TextProperty, "Status");
			objStatusLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objCopyLabel = new Label
										{
											FontAttributes = FontAttributes.Bold,
											HorizontalOptions = LayoutOptions.End
										};
			objCopyLabel.SetBinding(Label.TextProperty, "_Copy");
			objCopyLabel.SetBinding(Label.TextColorProperty, "_CopyTextColor");
			objCopyLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			StackLayout objTypeStackLayout = new StackLayout
										{
											Orientation = StackOrientation.Horizontal,
											HorizontalOptions = LayoutOptions.Fill,
											VerticalOptions = LayoutOptions.FillAndExpand,
											Padding = new Thickness(0, 0, 0, 0),
											Spacing = 20
										};
			// The type label is FillAndExpand, so it takes the spare width and pushes status and
			// copy mark to the right end, 20 units apart.
			objTypeStackLayout.Children.Add(objTypeLabel);
			objTypeStackLayout.Children.Add(objStatusLabel);
			objTypeStackLayout.Children.Add(objCopyLabel);
			
			Label objLocationLabel = new Label
										{
											FontAttributes = FontAttributes.None,
											TextColor = UserInterface.objColorLabelEnabled,
											HorizontalOptions = LayoutOptions.FillAndExpand
										};
			objLocationLabel.SetBinding(Label.TextProperty, "Location");
			// The location and attribute lines bind to opposite flags. Once Location has been set
			// on the data, exactly one of them shows. Before that both flags are false and neither
			// shows.
			objLocationLabel.SetBinding(Label.IsVisibleProperty, "_LocationIsVisible");
			objLocationLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objAttributeLabel = new Label
										{
											FontAttributes = FontAttributes.None,
											TextColor = UserInterface.objColorLabelEnabled,
											HorizontalOptions = LayoutOptions.FillAndExpand
										};
			objAttributeLabel.SetBinding(Label.TextProperty, "Attribute");
			objAttributeLabel.SetBinding(Label.IsVisibleProperty, "_AttributeIsVisible");
			objAttributeLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objValueLabel = new Label
											{
												FontAttributes = FontAttributes.None,
												HorizontalOptions = LayoutOptions.FillAndExpand
											};
			objValueLabel.SetBinding(Label.TextProperty, "Value");
			// The value colour follows HasExistingDataAttribute on the data object; the copy mark
			// is the only other label whose colour varies per row.
			objValueLabel.SetBinding(Label.TextColorProperty, "_ValueTextColor");
			objValueLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			StackLayout objDetailsStackLayout = new StackLayout
												{
													Orientation = StackOrientation.Vertical,
													HorizontalOptions = LayoutOptions.Fill,
													VerticalOptions = LayoutOptions.FillAndExpand,
													Padding = new Thickness(5, 5, 5, 5),
													Spacing = 0
												};
			objDetailsStackLayout.Children.Add(objTypeStackLayout);
			objDetailsStackLayout.Children.Add(objLocationLabel);
			objDetailsStackLayout.Children.Add(objAttributeLabel);
			objDetailsStackLayout.Children.Add(objValueLabel);
			
			View = objDetailsStackLayout;
		}
	}
}
