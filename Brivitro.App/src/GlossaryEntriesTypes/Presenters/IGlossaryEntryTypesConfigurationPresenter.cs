using Brivitro.App.GlossaryEntriesTypes.Forms;
using Brivitro.App.Presenters;
using System;

namespace Brivitro.App.GlossaryEntriesTypes.Presenters;

/// <summary>
/// Presenter of the list of glossary entry types: add, edit, delete and save them.
/// </summary>
public interface IGlossaryEntryTypesConfigurationPresenter : IBasePresenter<IGlossaryEntryTypesConfigurationView>, IDisposable
{
    /// <summary>
    /// Reads the entry types from the repository into the view.
    /// </summary>
    void LoadEntryTypes();
}
