/*
 * Contract for the entry type editor presenter: takes the row to edit together with all rows,
 * exposes the edited row and whether data was saved, and is disposable.
 */
using Brivitro.App.GlossaryEntriesTypes.Forms;
using Brivitro.App.GlossaryEntriesTypes.Models;
using Brivitro.App.Presenters;
using System;
using System.Collections.Generic;

namespace Brivitro.App.GlossaryEntriesTypes.Presenters;

public interface IGlossaryEntryTypeEditorPresenter : IBasePresenter<IGlossaryEntryTypeEditorView>, IDisposable
{
    bool DataSaved { get; }
    void SetParameters(GlossaryEntryTypeRow glossaryEntryTypeRow, IEnumerable<GlossaryEntryTypeRow> allGlossaryEntryTypeRows);
    GlossaryEntryTypeRow GlossaryEntryTypeRow { get; }
}
