/*
 * Builds the rate row from labels stacked vertically: a type caption, an assign-to line, a
 * description, and a bottom row with the quantity, a status badge and a tag badge. Text, font
 * size, visibility and most colours are bound by name to RateIXDAZOCellData. The data object's
 * setters therefore drive every change the row shows. Only the type, description and status
 * colours are fixed from UserInterface.
 */
namespace DralaVio.ViewModels
{
	using Xamarin.Forms;

	using DralaVio.Common;


	/// <summary>
	/// Rate row template; binding names must match RateIXDAZOCellData, and the whole cell's background
	/// and padding come from the data object.
	/// </summary>
	public class RateIXDAZOCell : ViewCell
	{
		public RateIXDAZOCell()
		{
			Label objTypeLabel = new Label
								{
									FontAttributes = FontAttributes.Bold,
									HorizontalOptions = LayoutOptions.FillAndExpand,
									TextColor = UserInterface.objColorLabelEnabled
								};
			objTypeLabel.SetBinding(Label.TextProperty, "_Type");
			objTypeLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objAssignToLabel = new Label
									{
										FontAttributes = FontAttributes.Bold,
										HorizontalOptions = LayoutOptions.FillAndExpand
									};
			// This line is hidden whenever AssignTo is null or empty, and a hidden label takes no
			// space, so the row drops to three lines.
			objAssignToLabel.SetBinding(Label.IsVisibleProperty, "_AssignToIsVisible");
			objAssignToLabel.SetBinding(Label.TextColorProperty, "AssignToColor");
			objAssignToLabel.SetBinding(Label.TextProperty, "AssignTo");
			objAssignToLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objDescriptionLabel = new Label
										{
											FontAttributes = FontAttributes.None,
											HorizontalOptions = LayoutOptions.StartAndExpand,
											TextColor = UserInterface.objColorLabelEnabled
										};
			objDescriptionLabel.SetBinding(Label.TextProperty, "Description");
			objDescriptionLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objQuantityLabel = new Label
									{
										FontAttributes = FontAttributes.None,
										HorizontalOptions = LayoutOptions.StartAndExpand
									};
			// The quantity colour follows HasExistingData on the data object: the pass colour when
			// data exists, the fail colour otherwise.
			objQuantityLabel.SetBinding(Label.TextColorProperty, "_QuantityTextColor");
			objQuantityLabel.SetBinding(Label.TextProperty, "Quantity");
			objQuantityLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objStatusLabel = new Label
									{
										FontAttributes = FontAttributes.Bold,
										HorizontalOptions = LayoutOptions.End,
										TextColor = UserInterface.objColorPhaseText,
										BackgroundColor = UserInterface.objColorPhaseBackground
									};
			// The status badge keeps fixed phase colours, while the tag badge beside it takes both
			// its colours from the Tag value.
			objStatusLabel.SetBinding(Label.TextProperty, "Status");
			objStatusLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			Label objTagLabel = new Label
								{
									FontAttributes = FontAttributes.Bold,
									HorizontalOptions = LayoutOptions.End
								};
			objTagLabel.SetBinding(Label.TextProperty, "Tag");
			objTagLabel.SetBinding(Label.TextColorProperty, "_TagTextColor");
			objTagLabel.SetBinding(Label.BackgroundColorProperty, "_TagBackgroundColor");
			objTagLabel.SetBinding(Label.FontSizeProperty, "_FontSize");

			// The quantity label is StartAndExpand, so it takes the spare width and the two badges
			// stay at the right end, 5 units apart.
			StackLayout objStatusStackLayout = new StackLayout
												{
													Orientation = StackOrientation.Horizontal,
													HorizontalOptions = LayoutOptions.Fill,
													VerticalOptions = LayoutOptions.FillAndExpand,
													Padding = new Thickness(0, 0, 0, 0),
													Spacing = 5
												};
			objStatusStackLayout.Children.Add(objQuantityLabel);
			objStatusStackLayout.Children.Add(objStatusLabel);
			objStatusStackLayout.Children.Add(objTagLabel);

			// No padding is set here because it is bound from _CellPadding below.
			StackLayout objDetailsStackLayout = new StackLayout
												{
													Orientation = StackOrientation.Vertical,
													HorizontalOptions = LayoutOptions.Fill,
													VerticalOptions = LayoutOptions.FillAndExpand,
													Spacing = 0
												};
			objDetailsStackLayout.Children.Add(objTypeLabel);
			objDetailsStackLayout.Children.Add(objAssignToLabel);
			objDetailsStackLayout.Children.Add(objDescriptionLabel);
			objDetailsStackLayout.Children.Add(objStatusStackLayout);

			// Label.BackgroundColorProperty is the static field inherited from VisualElement, so
			// this binding sets the StackLayout's own background.
			objDetailsStackLayout.SetBinding(Label.BackgroundColorProperty, "_CellBackgroundColor");
			objDetailsStackLayout.SetBinding(Layout.PaddingProperty, "_CellPadding");
			
			View = objDetailsStackLayout;
		}

	}
}
