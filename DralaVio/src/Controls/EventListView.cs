using System.Windows.Input;

using Xamarin.Forms;

namespace DralaVio.Controls
{
	/// <summary>
	/// Class EventListView.
	/// </summary>
	/// <seealso cref="Xamarin.Forms.ListView" />
	class EventListView : ListView
	{
		/// <summary>
		/// The item clicked command property
		/// </summary>
		public static readonly BindableProperty ItemClickedCommandProperty = BindableProperty.Create("ItemClickedCommand", typeof(ICommand), typeof(EventListView), null);

		/// <summary>
		/// Gets or sets the item clicked command.
		/// </summary>
		/// <value>The item clicked command.</value>
		public ICommand ItemClickedCommand
		{
			get { return (ICommand)GetValue(ItemClickedCommandProperty); }
			set { SetValue(ItemClickedCommandProperty, value); }
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="EventListView"/> class.
		/// </summary>
		public EventListView()
		{
			// Selection is routed to the command so that it can be bound instead of handled in
			// code-behind.
			ItemSelected += EventListView_ItemSelected;
		}

		/// <summary>
		/// Handles the ItemSelected event of the EventListView control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="SelectedItemChangedEventArgs"/> instance containing the event data.</param>
		private void EventListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			ICommand command = ItemClickedCommand;
			// SelectedItem is null when the selection is cleared; the command receives that null
			// too unless CanExecute refuses it.
			if (command != null && command.CanExecute(e.SelectedItem))
			{
				// Selection is not cleared here, so tapping the item that is already selected
				// raises no new ItemSelected and does not run the command again.
				command.Execute(e.SelectedItem);
			}
		}
	}
}
