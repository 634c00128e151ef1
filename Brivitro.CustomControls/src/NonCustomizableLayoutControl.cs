/*
 * Layout control whose layout end users cannot rearrange, with a transparent background so the
 * parent shows through.
 */
using DevExpress.XtraLayout;
using System.Drawing;

namespace Brivitro.CustomControls
{
    public partial class NonCustomizableLayoutControl : LayoutControl
    {
        public NonCustomizableLayoutControl()
        {
            InitializeComponent();
            AllowCustomization = false;
            BackColor = Color.Transparent;
        }
    }
}
