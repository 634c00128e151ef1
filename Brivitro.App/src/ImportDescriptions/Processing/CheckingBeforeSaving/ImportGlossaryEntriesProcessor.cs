/*
 * Supplies the glossary-entry import processor used by the pre-save check grid. It gives the base
 * processor four grid columns: entry title and type, and the parent entry's title and type. It
 * passes the field definitions, the banded grid view and the check-edit editor through unchanged.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Collections.Generic;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.ImportDescriptions.Tools.Fields;

namespace Brivitro.App.ImportDescriptions.Processing.CheckingBeforeSaving {
    public class ImportGlossaryEntriesProcessor : ImportProcessorBase<GlossaryEntryImportDataModel> {
        /// <summary>
        /// The parent title and type pair sits beside the entry's own title and type, so each row
        /// names both the entry and its parent.
        /// </summary>
        public override Dictionary<string, string> RegularGridColumns { get; } = new Dictionary<string, string> {
            { "Entry title", "EntryTitle" },
            { "Entry type", "EntryType" },
            { "Parent entry title", "ParentEntryTitle" },
            { "Parent entry type", "ParentEntryType" }
        };

        public ImportGlossaryEntriesProcessor(List<FieldDefinition> fieldDefinitions, BandedGridView dataGridView, RepositoryItemCheckEdit repositoryItemCheckEdit) 
            : base(fieldDefinitions, dataGridView, repositoryItemCheckEdit) { }
    }
}
