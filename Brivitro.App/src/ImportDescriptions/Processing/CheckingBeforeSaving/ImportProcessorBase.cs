/*
 * Builds the column layout of the banded grid that shows import rows before they are saved.
 * PrepareColumns clears the grid and adds the derived class's RegularGridColumns under one band.
 * It then gives each selected FieldDefinition a band of three columns, bound to the nested
 * IsSelected, CurrentValue and OverwriteValue members of that field's value in the row.
 */
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.ImportDescriptions.Tools.Fields;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.ImportDescriptions.Processing.CheckingBeforeSaving
{
    /// <summary>
    /// Shows the matched rows before saving: a band with the columns that identify the object,
    /// then for every selected field a band with its check box (save or not), the current value
    /// and the imported value. Only the check boxes can be edited.
    /// </summary>
    public abstract class ImportProcessorBase<T> : IImportProcessorBase where T : ImportDataModel
    {
        /// <summary>
        /// A null list is replaced with an empty one in the constructor, so PrepareColumns can
        /// iterate it without a check.
        /// </summary>
        private readonly List<FieldDefinition> fieldDefinitions;
        private readonly BandedGridView dataGridView;
        private readonly RepositoryItemCheckEdit repositoryItemCheckEdit;

        protected ImportProcessorBase(List<FieldDefinition> fieldDefinitions, BandedGridView dataGridView, RepositoryItemCheckEdit repositoryItemCheckEdit)
        {
            this.fieldDefinitions = fieldDefinitions ?? new List<FieldDefinition>();
            this.dataGridView = dataGridView;
            this.repositoryItemCheckEdit = repositoryItemCheckEdit;
        }

        /// <summary>
        /// Keys become column captions and values become the bound field names in the Object band.
        /// </summary>
        public abstract Dictionary<string, string> RegularGridColumns { get; }

        public void PrepareColumns()
        {
            if (dataGridView == null)
            {
                return;
            }
            // Clearing both collections first lets PrepareColumns be called again without
            // duplicating bands or columns.
            dataGridView.Bands.Clear();
            dataGridView.Columns.Clear();
            // Starts at -1 because AddColumn pre-increments it, so the first column gets index 0
            // and the numbering runs on across all bands.
            int visibleIndex = -1;

            GridBand objectBand = AddBand("Object");
            foreach (KeyValuePair<string, string> regularColumn in RegularGridColumns)
            {
                AddColumn(objectBand, regularColumn.Key, regularColumn.Value, null, false, ref visibleIndex);
            }

            // Unselected fields get no band.
            foreach (FieldDefinition fieldDefinition in fieldDefinitions.Where(x => x.IsSelected))
            {
                GridBand fieldBand = AddBand(fieldDefinition.DisplayName);
                // The field name is a path into the row. A field named "Price" binds this column
                // to "Price.IsSelected" and the next two to "Price.CurrentValue" and
                // "Price.OverwriteValue".
                AddColumn(fieldBand, "Save", string.Concat(fieldDefinition.FieldName, ".", nameof(OverwriteNamedDataModel<string>.IsSelected)),
                    repositoryItemCheckEdit, true, ref visibleIndex);
                // Current and New use the field's own editor for display only, since allowEdit is
                // false for both.
                AddColumn(fieldBand, "Current", string.Concat(fieldDefinition.FieldName, ".", nameof(OverwriteNamedDataModel<string>.CurrentValue)),
                    fieldDefinition.GetEdit(), false, ref visibleIndex);
                AddColumn(fieldBand, "New", string.Concat(fieldDefinition.FieldName, ".", nameof(OverwriteNamedDataModel<string>.OverwriteValue)),
                    fieldDefinition.GetEdit(), false, ref visibleIndex);
            }
        }

        private GridBand AddBand(string caption)
        {
            // The band's index is the count before adding, so bands are numbered 0, 1, 2 in the
            // order they are added.
            GridBand band = new GridBand() { Caption = caption, VisibleIndex = dataGridView.Bands.Count };
            dataGridView.Bands.Add(band);
            return band;
        }

        private void AddColumn(GridBand band, string caption, string fieldName, RepositoryItem edit, bool allowEdit, ref int visibleIndex)
        {
            BandedGridColumn column = new BandedGridColumn()
            {
                Caption = caption,
                FieldName = fieldName,
                Visible = true,
                VisibleIndex = ++visibleIndex,
                ColumnEdit = edit,
                OwnerBand = band
            };
            column.OptionsColumn.AllowEdit = allowEdit;
            // Setting AllowShowHide to false keeps the user from hiding columns, so the layout
            // stays as it was built.
            column.OptionsColumn.AllowShowHide = false;
            band.Columns.Add(column);
            dataGridView.Columns.Add(column);
        }
    }
}
