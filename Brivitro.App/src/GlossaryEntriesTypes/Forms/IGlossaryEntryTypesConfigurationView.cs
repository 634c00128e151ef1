/*
 * Contract for the glossary entry types list view: add, edit, delete, save and close events, a
 * list of rows, and methods to refresh the grid, toggle the edit and remove buttons, set the
 * remove tooltip and focus a row.
 */
using Brivitro.App.Common;
using System;
using System.Collections.Generic;
using Brivitro.App.GlossaryEntriesTypes.Models;

namespace Brivitro.App.GlossaryEntriesTypes.Forms;

public interface IGlossaryEntryTypesConfigurationView : IBaseView
{
    event Action AddEntryType;
    event Action<object> EditEntryType;
    event Action<object> DeleteEntryType;
    event Action<bool> OnSave;
    event Func<bool> OnClose;
    /// <summary>
    /// Write-only, so callers can set the rows but not read them back through this interface.
    /// </summary>
    List<GlossaryEntryTypeRow> GlossaryEntryTypes { set; }


    void RefreshGrid();
    void EnableRemoveButton(bool enabled);
    void EnableEditButton(bool enabled);
    void SetRemoveButtonTooltip(string message);
    void FocusRow(GlossaryEntryTypeRow glossaryEntryTypeRow);
}
