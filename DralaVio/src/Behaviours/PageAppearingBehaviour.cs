/*
 * Runs a bound command each time the page the behaviour is attached to appears. The command lives
 * in the bindable property and also in a cached field. The cached field is what gets tested before
 * running, so both update paths keep it in step.
 */
using System;
using Xamarin.Forms;
using System.Windows.Input;

namespace DralaVio.Behaviours
{
	// https://forums.xamarin.com/discussion/25057/xamarin-forms-using-behaviors-with-commanding
	class PageAppearingBehaviour : Behavior<Page>
	{
		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create (
				"Command",                          
				typeof(ICommand),                            
				typeof(PageAppearingBehaviour),          
				default(ICommand),                   
				BindingMode.TwoWay,                 
				null,                               
				OnPropertyChanged	               
			);
		/// <summary>
		/// The property-changed callback keeps this in step, because a binding writes through
		/// SetValue and never calls the Command setter.
		/// </summary>
		private ICommand mCommand;

		public ICommand Command
		{
			get { return (ICommand) GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); mCommand = value; }
		}

		protected override void OnAttachedTo (Page bindable)
		{
			base.OnAttachedTo (bindable);
			bindable.Appearing += ContentPage_Appearing;
		}
			
		void ContentPage_Appearing (object sender, EventArgs e)
		{
			// Null is the parameter to both calls. Nothing runs if no command is set or CanExecute
			// returns false.
			if (mCommand != null && mCommand.CanExecute (null))
				Command.Execute (null);
		}

		protected override void OnDetachingFrom (Page bindable)
		{
			base.OnDetachingFrom (bindable);
			// Unsubscribing stops a detached behaviour from running the command on later
			// appearances.
			bindable.Appearing -= ContentPage_Appearing;
		}

		protected static void OnPropertyChanged(BindableObject bo, object prev, object cur)
		{
			(bo as PageAppearingBehaviour).mCommand = cur as ICommand;
		}
	}
}
