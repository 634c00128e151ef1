using System.Windows.Forms;

namespace Brivitro.App.Tools.UI
{
    public static class FormExtensions
    {
        /// <summary>
        /// Shows the form as a dialog of the owner with its taskbar button and top-most state set
        /// first; a form whose owner is hidden needs its own taskbar button to be reachable.
        /// </summary>
        public static DialogResult ShowDialog(this Form form, IWin32Window owner, bool showInTaskbar, bool topMost)
        {
            form.ShowInTaskbar = showInTaskbar;
            form.TopMost = topMost;
            return form.ShowDialog(owner);
        }
    }
}
