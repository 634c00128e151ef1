/*
 * Glossary-linked object that can refresh its data links.
 */
namespace Brivitro.App.UserControls.PanelControls.TableUserControlHelpers.Interfaces;

internal interface IGlossaryObject
{
    void RefreshDataLinks();
}
