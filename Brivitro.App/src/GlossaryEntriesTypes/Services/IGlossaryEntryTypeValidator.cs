/*
 * Contract for validating one entry type row against the full set of rows, returning a Result.
 */
using Brivitro.App.GlossaryEntriesTypes.Models;
using System.Collections.Generic;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.App.GlossaryEntriesTypes.Services;

public interface IGlossaryEntryTypeValidator
{
    Result Validate(GlossaryEntryTypeRow type, IEnumerable<GlossaryEntryTypeRow> glossaryEntryTypeRows);
}
