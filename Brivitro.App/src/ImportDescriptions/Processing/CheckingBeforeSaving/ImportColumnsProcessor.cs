/*
 * Supplies the column-import processor used by the pre-save check grid. It hands the base
 * processor three grid columns: Schema, Table name and Column name. It passes the field
 * definitions, the banded grid view and the check-edit editor through unchanged.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Collections.Generic;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.ImportDescriptions.Tools.Fields;

namespace Brivitro.App.ImportDescriptions.Processing.CheckingBeforeSaving {
    public class ImportColumnsProcessor : ImportProcessorBase<ColumnImportDataModel> {
        /// <summary>
        /// Each key is the caption shown in the grid. Each value is the field name that caption
        /// maps to.
        /// </summary>
        public override Dictionary<string, string> RegularGridColumns { get; } = new Dictionary<string, string> {
            { "Schema", "Schema" },
            { "Table name", "TableName" },
            { "Column name", "ColumnName" }
        };

        public ImportColumnsProcessor(List<FieldDefinition> fieldDefinitions, BandedGridView dataGridView, RepositoryItemCheckEdit repositoryItemCheckEdit) 
            : base(fieldDefinitions, dataGridView, repositoryItemCheckEdit) { }
    }
}
