/*
 * Attaches a tooltip text to a simple button or a bar button, creating the SuperToolTip if it is
 * absent. Items that already exist are left as they are, so repeated calls never add a second
 * item.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace Brivitro.App.Helpers.Controls
{
    public class ButtonsHelpers
    {
        public static void AddSuperTip(SimpleButton button, string text)
        {
            if (button.SuperTip == null)
            {
                button.SuperTip = new SuperToolTip();
            }
            if (button.SuperTip.Items.Count == 0)
            {
                button.SuperTip.Items.Add(text);
            }
        }

        public static void AddSuperTip(BarButtonItem button, string text)
        {
            if (button.SuperTip == null)
            {
                button.SuperTip = new SuperToolTip();
            }
            if (button.SuperTip.Items.Count == 0)
            {
                button.SuperTip.Items.Add(text);
            }
        }
    }
}
