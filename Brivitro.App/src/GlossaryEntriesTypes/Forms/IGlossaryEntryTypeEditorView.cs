/*
 * Contract for the glossary entry type editor view: save and close events returning bool, a
 * changed flag, the edited row, a title setter and per-control error display.
 */
using Brivitro.App.Common;
using Brivitro.App.GlossaryEntriesTypes.Models;
using System;

namespace Brivitro.App.GlossaryEntriesTypes.Forms;

public interface IGlossaryEntryTypeEditorView : IBaseView
{
    event Func<bool> SaveEvent;
    event Func<bool> OnClose;
    bool AnyValueChanged { get; }
    GlossaryEntryTypeRow GlossaryEntryType { get; set; }
    void SetTitle(string title);
    void SetError(string controlName, string message);
}
