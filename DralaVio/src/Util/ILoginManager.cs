/*
 * Declares two notifications, one after logging in and one when logging out.
 */
using Xamarin.Forms;


namespace DralaVio.Util {
	public interface ILoginManager {
		void LoggedIn ();
		void LoggingOut ();
	}
}
