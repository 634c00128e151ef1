/*
 * Per-object-type data lineage settings: diagram fill colours for light and dark mode and a border
 * colour, process rules (default process, adding, removing), and optional custom labels and texts
 * for the inflow and outflow panels.
 */
using DevExpress.XtraBars;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.Interfaces
{
    public interface IObjectTypeDataLineageSupport
    {
        string ProcessInfoText { get; }
        Color DiagramObjectColor { get; }
        Color DiagramObjectColorDarkMode { get; }
        Color DiagramObjectBorderColor { get; }
        bool HasDefaultProcess { get; }
        bool HasItselfInOutputByDefault { get; }
        bool CanAddNewProcess { get; }
        bool CanRemoveProcess { get; }
        string InflowPanelCustomLabel { get; }
        string OutflowPanelCustomLabel { get; }
        string InflowPanelCustomText { get; }
        string OutflowPanelCustomText { get; }
        bool ShouldCreateLineageAfterManualAdding { get; }
    }
}
