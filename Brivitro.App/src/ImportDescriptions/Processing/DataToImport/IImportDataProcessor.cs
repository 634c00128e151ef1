using Brivitro.App.ImportDescriptions.Tools;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.ImportDescriptions.Processing.DataToImport
{
    /// <summary>
    /// The rows to import of any kind of object, as the import dialog fills and matches them.
    /// </summary>
    public interface IImportDataProcessor
    {
        /// <summary>
        /// Model fields of the columns that identify the object, in the order of the grid.
        /// </summary>
        IEnumerable<string> RegularFieldNames { get; }

        /// <summary>
        /// The rows added; the grid's data source.
        /// </summary>
        IEnumerable<ImportDataModel> Rows { get; }

        void PrepareColumns();

        void AddRow(IEnumerable<KeyValuePair<string, string>> cells);

        void FindExistingData(BackgroundWorker backgroundWorker);
    }
}
