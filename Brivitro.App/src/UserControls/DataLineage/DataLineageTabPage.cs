/*
 * Tab ids have explicit values. DiagramPortalTab is declared last but holds 2, so declaration
 * order is not numeric order.
 */
namespace Brivitro.App.UserControls.DataLineage;

public enum DataLineageTabPage
{
    Default = 0,
    DiagramTab = 1,
    ConfigurationTab = 3,
    ProcessDescriptionTab = 4,
    ProcessScriptTab = 5,
    ColumnMappingTab = 6,
    DiagramPortalTab = 2,
}
