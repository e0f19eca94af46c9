/*
 * Customizes the native switch in SwitchCellEx cells on Android. After the base renderer builds or
 * reuses the cell view, the switch's on and off labels are set to "YES" and "NO" and its thumb is
 * replaced with a drawable resource.
 */
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Widget;
using Android.Content;

using Xamarin.Forms;

[assembly: ExportCell(typeof(DralaVio.Controls.SwitchCellEx), typeof(DralaVio.Droid.SwitchCellExRenderer))]

namespace DralaVio.Droid
{
    public class SwitchCellExRenderer : SwitchCellRenderer
    {
        protected override Android.Views.View GetCellCore(Cell item, Android.Views.View convertView, ViewGroup parent, Context context)
        {
            // The base renderer may return a recycled view, so the settings below are reapplied on
            // each call.
            Android.Views.View objView = base.GetCellCore(item, convertView, parent, context);

            if (objView is SwitchCellView)
            {
                SwitchCellView objSwitchCellView = objView as SwitchCellView;

                // When the accessory is not an Android Switch, the view is returned without
                // changes.
                Android.Widget.Switch objSwitch = objSwitchCellView.AccessoryView as Android.Widget.Switch;
                if (objSwitch != null)
                {
                    objSwitch.TextOn = "YES";
                    objSwitch.TextOff = "NO";

                    // Replaces the default thumb with the switch_inner_holo_light drawable.
                    objSwitch.SetThumbResource(Resource.Drawable.switch_inner_holo_light);
                }
            }

            return objView;
        }
    }


}
