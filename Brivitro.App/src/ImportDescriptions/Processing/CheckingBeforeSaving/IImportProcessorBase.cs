/*
 * Contract for an import processor that prepares its columns and exposes a string-to-string map of
 * regular grid columns.
 */
using System.Collections.Generic;

namespace Brivitro.App.ImportDescriptions.Processing.CheckingBeforeSaving
{
    public interface IImportProcessorBase
    {
        Dictionary<string, string> RegularGridColumns { get; }
        void PrepareColumns();
    }
}
