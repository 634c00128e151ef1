/*
 * Contract for saving a list of glossary entry type rows in one call.
 */
using Brivitro.App.GlossaryEntriesTypes.Models;
using System.Collections.Generic;

namespace Brivitro.App.GlossaryEntriesTypes.Services;

public interface IGlossaryEntryTypesSavingService
{
    void SaveEntries(IList<GlossaryEntryTypeRow> glossaryEntryTypes);
}
