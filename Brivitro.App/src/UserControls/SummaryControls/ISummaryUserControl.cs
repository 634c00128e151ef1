/*
 * Declares what a summary panel exposes: its DBTreeNode, custom fields support, progress type, the
 * owning IMetadataEditorUserControl through MainControl, two read-only flags, and SetParameters.
 */
using Brivitro.App.MenuTree;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.UserControls.WindowControls;

namespace Brivitro.App.UserControls.SummaryControls
{
    public interface ISummaryUserControl
    {
        DBTreeNode Node { get; }
        CustomFieldsSupport CustomFieldsSupport { get; }
        ProgressTypeModel ProgressType { get; }
        IMetadataEditorUserControl MainControl { get; }
        bool ContextShowSchema { get; }
        bool ProgressIsVisible { get; }
        void SetParameters();
    }
}
