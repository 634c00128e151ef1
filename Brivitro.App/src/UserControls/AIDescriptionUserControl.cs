namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Shows the description that AI suggested for an object; the user reads it here and does not
    /// edit it.
    /// </summary>
    public class AIDescriptionUserControl : RichEditUserControl
    {
        public AIDescriptionUserControl()
        {
            ReadOnly = true;
        }
    }
}
