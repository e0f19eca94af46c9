/*
 * Declares dialog operations: an alert, a confirmation offering several actions and returning a
 * string, and pushing or popping a Modals dialog.
 */
using System;
using System.Threading.Tasks;

namespace DralaVio.Util {
	internal interface IInteraction {
		void DisplayAlert (string alertTitle, string alertText, string btnText);
		Task<String> ShowConfirmation (string confirmTitle, string confirmText, params string[] actions);
		Task<Boolean> PushModal(Modals dlg, DralaVio.ViewModels.ViewModelBase model);
		Task<Boolean> PopModel();
	}

	enum Modals {
		SyncProgress = 1
	}


}
