/*
 * Supplies a popup menu whose dropdown form cannot grow past a fixed height.
 * PopupMenuWithMaxHeight swaps in its own form when DevExpress creates the menu window, and that
 * form reports the cap through MaxFormHeight, 500 pixels by default.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Forms;
using DevExpress.XtraBars.Controls;
using System.ComponentModel;
using System.Windows.Forms;

namespace Brivitro.App.NavigationControl
{
    public class PopupMenuWithMaxHeight : PopupMenu
    {
        public PopupMenuWithMaxHeight(IContainer container)
            : base(container)
        { }

        public PopupMenuWithMaxHeight(BarManager manager)
            : base(manager)
        { }

        /// <summary>
        /// Every dropdown built by this menu gets the default cap, since no height is passed.
        /// </summary>
        protected override SubMenuControlForm CreateForm(BarManager manager, PopupMenuBarControl pc)
        {
            return new SubMenuControlFormWithMaxHeight(manager, pc);
        }
    }

    public class SubMenuControlFormWithMaxHeight : SubMenuControlForm
    {
        private readonly int maxHeight;

        public SubMenuControlFormWithMaxHeight(BarManager manager, Control containedControl, int maxHeight = 500)
            : base(manager, containedControl, FormBehavior.Template)
        {
            this.maxHeight = maxHeight;
        }

        protected override int MaxFormHeight
        {
            get
            {
                return maxHeight;
            }
        }
    }
}
