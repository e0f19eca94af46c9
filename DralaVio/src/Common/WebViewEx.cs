/*
 * Adds a PageTitle string property to WebView. It defaults to empty and binds two-way, so values
 * written here flow back to the source.
 */
using Xamarin.Forms;

namespace DralaVio.Common
{
	public class WebViewEx: WebView
	{
		public WebViewEx (): base ()
		{
		}

		#region PageTitle BindableProperty

		public static readonly BindableProperty PageTitleProperty =
			BindableProperty.Create ("PageTitle", typeof(string), typeof(WebViewEx), "", BindingMode.TwoWay);

		public string PageTitle {
			get{ return (string) base.GetValue (PageTitleProperty); }
			set { SetValue (PageTitleProperty, value); }
		}


		#endregion




	}
}
