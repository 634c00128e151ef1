using System.Windows.Forms;

namespace Brivitro.App.UserControls
{
    public static class ControlParentExtensions
    {
        /// <summary>
        /// The nearest control of type T among the control's parents, or null.
        /// </summary>
        public static T GetParent<T>(this Control control) where T : Control
        {
            for (Control parent = control?.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is T found)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
