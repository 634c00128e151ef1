using DevExpress.XtraLayout;

namespace Brivitro.CustomControls
{
    /// <summary>
    /// A layout the user cannot rearrange at run time.
    /// </summary>
    public class NonCustomizableLayoutControl : LayoutControl
    {
        public NonCustomizableLayoutControl()
        {
            AllowCustomization = false;
        }
    }
}
