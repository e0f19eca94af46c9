/*
 * Shows alerts, confirmations and modal pages for view models through the single Xamarin.Forms
 * page passed in at construction. ShowConfirmation picks a two-button alert or an action sheet by
 * the number of choices and returns the chosen button's text. PushModal completes only once the
 * pushed sync progress page disappears, so callers can await the whole dialog.
 */
using DralaVio.Pages;
using DralaVio.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DralaVio.Util
{
    class Interaction : IInteraction
    {   
        public Interaction(Page p)
        {
            mPage = p;
        }

        private Page mPage;
        
        public void DisplayAlert(string alertTitle, string alertText, string btnText)
        {
            mPage.DisplayAlert(alertTitle, alertText, btnText);
        }

        public async Task<string> ShowConfirmation(string confirmTitle, string confirmText, params string[] actions)
        {
            string returnAction = string.Empty;

            // With exactly two actions, the first is the accept button and the second the cancel
            // button, so a true result maps back to actions[0]; for example ("Yes", "No") yields
            // "Yes" or "No".
            if (actions.Length == 2)
            {
                bool result = await mPage.DisplayAlert(confirmTitle, confirmText, actions[0], actions[1]);
                returnAction = result ? actions[0] : actions[1];
            }
            else
            {
                // Any other count uses an action sheet titled with confirmText and with no cancel
                // or destruction button, so confirmTitle is not shown on this path.
                returnAction = await mPage.DisplayActionSheet(confirmText, null, null, actions);
            }

            return returnAction;
        }

        public async Task<bool> PushModal(Modals dlg, ViewModelBase model)
        {
            switch (dlg)
            {
                case Modals.SyncProgress:
                    var page = new SyncPage_Progress(model as SyncProgressViewModel);
                    var closed = new TaskCompletionSource<bool>();
                    // TrySetResult ignores any later Disappearing events, so a second firing
                    // cannot throw.
                    page.Disappearing += (s, e) => closed.TrySetResult(true);
                    await mPage.Navigation.PushModalAsync(page);
                    // Returns once the modal is closed, so the caller's refresh sees the finished sync.
                    await closed.Task;
                    return true;
            }

            // Any other Modals value shows nothing and returns false.
            return false;
        }

        /// <summary>
        /// Pops the current modal dialog from the stack
        /// </summary>
        public async Task<bool> PopModel()
        {
            await mPage.Navigation.PopModalAsync();
            // The result is always true once the pop has completed.
            return true;
        }
    }
}
