/*
 * Makes breadcrumb dropdowns use NavigationBreadCrumbNodePopupListBox, which blocks separator and
 * heading rows and paints separators itself.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace Brivitro.App.OverriddenControls
{
    public class NavigationBreadCrumbNodePopupForm : BreadCrumbNodePopupForm
    {
        public NavigationBreadCrumbNodePopupForm(BreadCrumbEdit owner)
            : base(owner)
        {

        }

        protected override PopupListBox CreateListBox()
        {
            return new NavigationBreadCrumbNodePopupListBox(this);
        }
    }
}
