/*
 * Import row for a table, identified by its inherited table id.
 */
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.App.ImportDescriptions.Tools
{
    public class TableImportDataModel : TableColumnImportDataModel
    {
        public override int? IdProperty => TableId;
    }
}
