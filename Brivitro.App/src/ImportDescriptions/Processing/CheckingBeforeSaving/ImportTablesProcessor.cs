/*
 * Supplies the table-import processor used by the pre-save check grid. It gives the base processor
 * the Schema and Table name grid columns and passes the field definitions, the banded grid view
 * and the check-edit editor through unchanged.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Collections.Generic;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.ImportDescriptions.Tools.Fields;

namespace Brivitro.App.ImportDescriptions.Processing.CheckingBeforeSaving {
    public class ImportTablesProcessor : ImportProcessorBase<TableImportDataModel> {
        public override Dictionary<string, string> RegularGridColumns { get; } = new Dictionary<string, string> {
            { "Schema", "Schema" },
            { "Table name", "TableName" }
        };

        public ImportTablesProcessor(List<FieldDefinition> fieldDefinitions, BandedGridView dataGridView, RepositoryItemCheckEdit repositoryItemCheckEdit) : base(fieldDefinitions, dataGridView, repositoryItemCheckEdit) { }
    }
}
