/*
 * Declares a SwitchCell subclass that adds no members and behaves exactly like SwitchCell.
 */
using Xamarin.Forms;

namespace DralaVio.Controls
{
    public class SwitchCellEx : SwitchCell
    {
    }
}
