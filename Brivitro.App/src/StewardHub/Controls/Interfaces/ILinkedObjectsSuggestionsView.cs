/*
 * View contract for a grid of linking suggestions: it accepts an untyped IList as data source,
 * exposes selected object and suggestion ids plus the selected objects themselves, and raises a
 * columns-selection event.
 */
using System.Collections;
using System.Collections.Generic;
using Brivitro.App.UserControls.Lookups;
using Brivitro.Model.Data.StewardHub.Interfaces;

namespace Brivitro.App.StewardHub.Controls.Interfaces;

public interface ILinkedObjectsSuggestionsView
{
    void RefreshGrid();
    void SetDataSource(IList dataSource);
    bool EverythingProcessed { get; }

    IEnumerable<int> SelectedObjectsIds { get; }
    IEnumerable<int> SelectedSuggestionsIds { get; }

    IEnumerable<IObjectForLinkingSuggestion> SelectedObjects { get; }

    event ImportLookupValuesUserControl.ColumnsSelectionChangedHandler ColumnsSelectionChanged;
}
