using System.Windows.Forms;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.PanelControls
{
    /// <summary>
    /// A panel showing one object of the repository (whose changes have a history): the object it
    /// shows and the child control the user works in, from which links to the object are made.
    /// </summary>
    public class BasePanelWithHistoryControl : BasePanelControl
    {
        public int? ObjectId { get; protected set; }

        public string ObjectName { get; protected set; }

        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; protected set; }

        /// <summary>
        /// The child control the user works in: the focused control, or the user control that holds
        /// it; null when nothing in the panel is focused.
        /// </summary>
        public virtual Control GetActiveControl()
        {
            return ActiveControl;
        }
    }
}
