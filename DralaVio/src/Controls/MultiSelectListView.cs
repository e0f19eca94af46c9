/*
 * Shows a list of T items as a ListView whose rows each have a label and a switch, and tracks
 * which items are selected. Each item is wrapped in a WrappedSelection, and its IsSelected flag is
 * bound to the row's switch. Tapping a row flips the flag, which toggles the switch. The switch's
 * Toggled handler finds this control among its parents and calls IssueCommands. IssueCommands
 * raises SelectionChangedCommand with the whole selection and SelectedItemChangedCommand with the
 * changed item. Setting Items rebuilds all the wrappers through the property-changed callback, and
 * every item starts unselected again.
 */
using System.Collections.Generic;
using System.Linq;
using DralaVio.Core;
using DralaVio.Common;
using System.Windows.Input;
using System.ComponentModel;
using Xamarin.Forms;

namespace DralaVio.Controls
{
    public class MultiSelectListView<T> : ContentView
    {        	
    /// <summary>
    /// Pairs one item with its selected flag. IsSelected raises PropertyChanged only when the value
    /// really changes, so setting the same value twice does not update the bound switch again.
    /// </summary>
    public class WrappedSelection : INotifyPropertyChanged
		{     		
    		public T Item{ get; set;}
    		private bool isSelected;
    		public bool IsSelected
    		{
        		get{ return isSelected; }
        		set {
            		if (isSelected != value) {
                		isSelected = value;
                		PropertyChanged (this, new PropertyChangedEventArgs ("IsSelected"));
            		}
        		}
    		}
			/// <summary>
			/// The event starts with an empty handler, so the setter can raise it without a null
			/// check before any binding subscribes.
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged = (c, e) => {};
		}
		/// <summary>
		/// Row cell: the label shows the item's AddressLine, so T is expected to have that
		/// property, and the switch is bound to the wrapper's IsSelected.
		/// </summary>
		public class WrappedItemSelectionTemplate :  ViewCell
		{
        	public WrappedItemSelectionTemplate ()
        	{
        		
        		var label = new Label();
        		label.SetBinding(Label.TextProperty, new Binding ("Item.AddressLine"));
        		
        		var selectedSwitch = new Switch ();
        		selectedSwitch.SetBinding (Switch.IsToggledProperty, new Binding ("IsSelected"));
        		
                var relativeLayout = new RelativeLayout();
                // Example: in a row 300 wide and 44 high, the label sits at (5,5) and is 240 by
                // 34, and the switch starts at x 245 and is 50 wide, ending at 295.
                relativeLayout.Children.Add(label,
                		Constraint.Constant(5),
                		Constraint.Constant(5),
                		Constraint.RelativeToParent((p) => { return p.Width-60; }),
                		Constraint.RelativeToParent((p) => { return p.Height-10; }));
                
                relativeLayout.Children.Add(selectedSwitch,
                		Constraint.RelativeToParent((p) => {  return p.Width-55; }),                    
                        Constraint.Constant(5),
                        
                        Constraint.Constant(50),
                		Constraint.RelativeToParent((p) => { return p.Height - 10; }));
                

        		// Toggled fires both when the user flips the switch and when IsSelected changes
        		// through the binding, for example after a row tap. Either way the change reaches
        		// IssueCommands.
        		selectedSwitch.Toggled += MainSwitch_Toggled;
        		View = relativeLayout;
        	}
        	
        	/// <summary>
        	/// Relies on the owning control being the third parent above the cell's layout. If the
        	/// nesting is different, the cast gives null and no command is raised.
        	/// </summary>
        	private void MainSwitch_Toggled(object sender, Xamarin.Forms.ToggledEventArgs e)
        	{
        		if (View != null && View.Parent != null && View.Parent.Parent != null)
        		{
            		var selection = View.Parent.Parent.Parent as MultiSelectListView<T>;
            		if(selection != null)
            		{
                		// The switch's BindingContext is the row's WrappedSelection, so the
                		// commands receive the item that changed.
                		selection.IssueCommands((sender as Switch).BindingContext as WrappedSelection);
            		}
        		}
        	}
        	
    	    
    }
		
			        
        /// <summary>
        /// UpdateListView replaces this list with a new one, so a reference taken earlier no longer
        /// matches what the ListView shows.
        /// </summary>
        public List<WrappedSelection> WrappedItems;
        private ListView listView;        
        
        public MultiSelectListView () : this (new List<T>())
        {
        }        
        
        /// <summary>
        /// Every item starts unselected.
        /// </summary>
        public MultiSelectListView (List<T> items)
        {        
        	WrappedItems = new List<WrappedSelection> ();
        	
        	WrappedItems = new List<WrappedSelection> ();
            foreach (var item in items) {
                var wrappedItem = new WrappedSelection { Item = item, IsSelected = false };
                WrappedItems.Add (wrappedItem);
            }        	
            // ItemsSource is a plain List, which sends no change notifications. New items
            // therefore only appear after ItemsSource is assigned again, as UpdateListView does.
            listView = new ListView () {
                ItemsSource = WrappedItems,
                ItemTemplate = new DataTemplate (typeof(WrappedItemSelectionTemplate))
            };
            
			// A tap acts as a toggle. Clearing SelectedItem afterwards stops the row staying
			// highlighted and lets a second tap on the same row fire again. Clearing it raises
			// ItemSelected with null, which the check below ignores.
			listView.ItemSelected += (sender, e) => {                
                if (e.SelectedItem == null) {
                    return; 
                }

                var data = e.SelectedItem as WrappedSelection;
                data.IsSelected = !data.IsSelected;
                ((ListView)sender).SelectedItem = null;
            };
            
            Content = listView;	
        }        
        
        /// <summary>
        /// Change callback for ItemsProperty, where cur is the new value. A null value leaves the
        /// current rows in place, because UpdateListView ignores null.
        /// </summary>
        public static void OnPropertyChanged (BindableObject bo, object prev, object cur)
        {
            if (bo != null)
                ((MultiSelectListView<T>)bo).UpdateListView ((IEnumerable<T>)cur);
        }
        
        /// <summary>
        /// Order is fixed: SelectionChangedCommand first, with the full selection list, then
        /// SelectedItemChangedCommand, with the toggled item alone. Each is skipped when it is
        /// unset or CanExecute returns false, and the second is also skipped when item is null.
        /// </summary>
        public void IssueCommands(WrappedSelection item)
        {
		    if (this.SelectionChangedCommand != null)
            {
                var selection = GetSelection();
                if (SelectionChangedCommand.CanExecute (selection))
				{
                    SelectionChangedCommand.Execute(selection);
                }
            }				
		    
		    if (SelectedItemChangedCommand != null && item != null)          
            {                
                if (SelectedItemChangedCommand.CanExecute(item.Item))
                {
					SelectedItemChangedCommand.Execute (item.Item);
            	}
        	}
        }
        
        /// <summary>
        /// All previous selection state is discarded, and every new item starts unselected.
        /// </summary>
        protected void UpdateListView (IEnumerable<T> values)
        {
            if (values != null)
            {
                WrappedItems = new List<WrappedSelection> ();
                foreach (var item in values)
                {
                    var wrappedItem = new WrappedSelection { Item = item, IsSelected=false };
                    WrappedItems.Add (wrappedItem);
                }
                listView.ItemsSource = WrappedItems;
            }
        }

        private void SelectAll()
        {
            foreach (var wrappedItem in WrappedItems)
            {
                wrappedItem.IsSelected = true;
            }
        }

        private void SelectNone()
        {
            foreach (var wrappedItem in WrappedItems)
            {
                wrappedItem.IsSelected = false;
            }
        }
        
        /// <summary>
        /// Builds a new list of the selected items in display order. For example, items A, B, C
        /// with B and C toggled on give [B, C], and the list is empty when nothing is selected.
        /// </summary>
        public List<T> GetSelection()
        {        	
            
            return WrappedItems.Where(item => item.IsSelected).Select(wrappedItem => wrappedItem.Item).ToList();
        }
        
        /// <summary>
        /// Defaults to null with a OneWay binding. The callback runs only when the value changes,
        /// so it does not fire at construction.
        /// </summary>
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create ("Items", typeof(IEnumerable<T>), typeof(MultiSelectListView<T>), null, BindingMode.OneWay, null, OnPropertyChanged);
        
        public IEnumerable<T> Items {
            get{ return (IEnumerable<T>)GetValue (MultiSelectListView<T>.ItemsProperty); }
            set{ SetValue (MultiSelectListView<T>.ItemsProperty, value); }
        }
        
        /// <summary>
        /// Neither command has a default, and an unset command is never raised.
        /// </summary>
        public static readonly BindableProperty SelectionChangedCommandProperty = BindableProperty.Create("SelectionChangedCommand", typeof(ICommand), typeof (MultiSelectListView<T>));
        public ICommand SelectionChangedCommand
        {
            get { return (ICommand)GetValue (SelectionChangedCommandProperty); }
            set { SetValue (SelectionChangedCommandProperty, value); }
        }        
        
        public static readonly BindableProperty SelectedItemChangedCommandProperty = BindableProperty.Create("SelectedItemChangedCommand", typeof(ICommand), typeof (MultiSelectListView<T>));
        public ICommand SelectedItemChangedCommand
        {
            get { return (ICommand)GetValue (SelectedItemChangedCommandProperty); }
            set { SetValue (SelectedItemChangedCommandProperty, value); }
        }
    }
}
