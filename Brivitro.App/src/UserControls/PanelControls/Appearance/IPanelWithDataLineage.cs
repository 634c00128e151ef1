/*
 * Panel hosting a data lineage control: it refreshes it with three flags, focuses its tab by an
 * optional process id, returns the control, and has a handler for button visibility changes.
 */
using Brivitro.App.UserControls.DataLineage;
using System;

namespace Brivitro.App.UserControls.PanelControls.Appearance;

public interface IPanelWithDataLineage
{
    void RefreshDataLineage(bool forceRefresh = false, bool refreshImmediatelyIfLoaded = false, bool refreshImmediatelyIfNotLoaded = false);
    void FocusDataLineageTab(int? processId, bool selectDiagramTab = false, bool? showColumns = null);
    DataLineageUserControl GetDataLineageControl();
    /// <summary>
    /// Its signature matches EventHandler, so it can be subscribed to an event directly.
    /// </summary>
    void DataLineageButtonsVisibleChanged(object sender, EventArgs e);
}
