/*
 * Declares updating the detail view from an Address, and logging out.
 */
using Xamarin.Forms;

using DralaVio.Core;

namespace DralaVio.Util {
	interface IMaster
	{
		void UpdateDetail(Address address);
		void Logout();
	}
}
