/*
 * Lets the user enter or change a table-like object's schema, name, title and column list, and
 * hands the result to a TableDesigner that does the saving. The first constructor builds the
 * layout and a new designer for the container. The prefill constructor replaces that designer with
 * one carrying a source type and SQL dialect, then adds one column per model field. The node
 * constructor replaces it with the designer opened on the stored object. The grid edits the
 * designer's Columns list directly, while schema, name and title reach the designer only in Save,
 * whose result decides whether the dialog closes with OK.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Forms.Tools;
using Brivitro.App.History.Services;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Parsers.Domain;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that designs a new table-like object (table, view, structure ...) by hand: its
    /// schema, name, title and columns, optionally prefilled from a pasted script or document.
    /// Saving adds it through TableDesigner, which then holds the new object's id. Opened on a
    /// stored object (or the visualizations of a report), it edits that object in place.
    /// </summary>
    public class DesignTableForm : BaseXtraForm
    {
        /// <summary>
        /// The schema, name and title text is copied into TableDesigner only in Save, so a
        /// cancelled dialog never writes it there.
        /// </summary>
        private readonly TextEdit schemaTextEdit;
        private readonly TextEdit nameTextEdit;
        private readonly TextEdit titleTextEdit;
        private readonly GridControl columnsGridControl;
        private readonly GridView columnsGridView;

        public DesignTableForm(Form parentForm, int containerId, string containerTitle, SharedObjectTypeEnum.ObjectType objectType,
            CustomFieldsSupport customFieldsSupport, SharedDatabaseClassEnum.DatabaseClass containerClass,
            IHistoryInserterService historyInserterService, IHistoryService historyService)
        {
            Owner = parentForm;
            // The grid below is bound to this designer's Columns list; both later constructors
            // replace the designer and rebind the grid.
            TableDesigner = new TableDesigner(containerId, objectType, customFieldsSupport, historyInserterService);

            // When the object type has no single-object name, the caption says "object".
            Text = "New " + (SharedObjectTypeEnum.TypeToStringForSingle(objectType) ?? "object") + " in " + containerTitle;
            Size = new Size(700, 520);
            MinimizeBox = false;
            ShowInTaskbar = false;

            var labels = new[] { "Schema:", "Name:", "Title:" };
            for (int i = 0; i < labels.Length; i++)
            {
                // Label i sits at y 16 + 32·i (16, 48, 80), four pixels below the matching text
                // edit at 12, 44 or 76.
                Controls.Add(new LabelControl { Text = labels[i], Location = new Point(12, 16 + i * 32) });
            }
            schemaTextEdit = new TextEdit { Name = "schemaTextEdit", Location = new Point(80, 12), Width = 590, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            nameTextEdit = new TextEdit { Name = "nameTextEdit", Location = new Point(80, 44), Width = 590, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            titleTextEdit = new TextEdit { Name = "titleTextEdit", Location = new Point(80, 76), Width = 590, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };

            columnsGridView = new GridView();
            // Each FieldName is a ColumnRow property name, so grid edits go straight into the rows
            // of the bound Columns list.
            columnsGridView.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = nameof(ColumnRow.Name), Caption = "Column", Visible = true },
                new GridColumn { FieldName = nameof(ColumnRow.DataType), Caption = "Data type", Visible = true },
                new GridColumn { FieldName = nameof(ColumnRow.Nullable), Caption = "Nullable", Visible = true },
                new GridColumn { FieldName = nameof(ColumnRow.Title), Caption = "Title", Visible = true },
                new GridColumn { FieldName = nameof(ColumnRow.Description), Caption = "Description", Visible = true }
            });
            // Bound to the designer created above; every constructor that replaces TableDesigner
            // must set this DataSource again.
            columnsGridControl = new GridControl { Name = "columnsGridControl", Location = new Point(12, 108), Size = new Size(658, 320), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, DataSource = TableDesigner.Columns };
            columnsGridControl.MainView = columnsGridView;

            var addColumnSimpleButton = new SimpleButton { Name = "addColumnSimpleButton", Text = "Add column", Location = new Point(12, 436), Size = new Size(100, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            var removeColumnSimpleButton = new SimpleButton { Name = "removeColumnSimpleButton", Text = "Remove", Location = new Point(118, 436), Size = new Size(90, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            var saveSimpleButton = new SimpleButton { Name = "saveSimpleButton", Text = "Save", Location = new Point(504, 436), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(590, 436), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { schemaTextEdit, nameTextEdit, titleTextEdit, columnsGridControl, addColumnSimpleButton, removeColumnSimpleButton, saveSimpleButton, cancelSimpleButton });
            // No AcceptButton is set, so Save runs only from its button; Cancel or Escape closes
            // the dialog with DialogResult.Cancel.
            CancelButton = cancelSimpleButton;

            addColumnSimpleButton.Click += (s, e) => TableDesigner.AddColumn();
            removeColumnSimpleButton.Click += (s, e) =>
            {
                // The selected row handles are turned into ColumnRow objects and copied with
                // ToList before any removal, so removing rows cannot change the set being
                // iterated.
                foreach (var column in columnsGridView.GetSelectedRows().Select(x => columnsGridView.GetRow(x)).OfType<ColumnRow>().ToList())
                {
                    TableDesigner.Columns.Remove(column);
                }
            };
            saveSimpleButton.Click += (s, e) => Save();
        }

        /// <summary>
        /// Opens the designer prefilled from a model read from a pasted script or document.
        /// </summary>
        public DesignTableForm(Form parentForm, int containerId, string containerTitle, ObjectModel objectModel, UserTypeEnum.UserType source,
            SynchronizeStateEnum.SynchronizeState synchronizeState, bool isEditMode, bool isReadOnly, CustomFieldsSupport customFieldsSupport,
            SharedDatabaseClassEnum.DatabaseClass containerClass, SqlLanguage? sqlDialect, IHistoryInserterService historyInserterService,
            IHistoryService historyService)
            : this(parentForm, containerId, containerTitle, objectModel.ObjectType, customFieldsSupport, containerClass, historyInserterService, historyService)
        {
            // Replaces the designer from the chained constructor with one that also carries the
            // source user type and SQL dialect, and rebinds the grid before any columns are added.
            TableDesigner = new TableDesigner(containerId, objectModel.ObjectType, customFieldsSupport, historyInserterService, source, sqlDialect);
            columnsGridControl.DataSource = TableDesigner.Columns;
            // Only the name is prefilled from the model; schema and title start empty.
            nameTextEdit.Text = objectModel.Name;
            foreach (var field in objectModel.AllFields)
            {
                // Each model field becomes one column named by its Path; a field whose nullability
                // is unknown (Nullable null) is added as nullable (true).
                TableDesigner.AddColumn(field.Path, field.DataType, field.Nullable ?? true, field.Description);
            }
        }

        /// <summary>
        /// Opens the stored object of the node, with its columns, for editing.
        /// </summary>
        public DesignTableForm(Form parentForm, DBTreeNode node, CustomFieldsSupport customFieldsSupport,
            IHistoryInserterService historyInserterService, IHistoryService historyService)
            : this(parentForm, node.ContainerId, node.ContainerTitle, node.ObjectType, customFieldsSupport, node.ContainerClass, historyInserterService, historyService)
        {
            // Replaces the chained constructor's designer with one loaded for the stored object;
            // the node's container values were used only for the layout and the caption.
            TableDesigner = TableDesigner.Open(node.Id, node.ObjectType, customFieldsSupport, historyInserterService);
            // Without this rebind, the grid would keep editing the discarded designer's column
            // list.
            columnsGridControl.DataSource = TableDesigner.Columns;
            schemaTextEdit.Text = TableDesigner.Schema;
            nameTextEdit.Text = TableDesigner.Name;
            titleTextEdit.Text = TableDesigner.Title;
            // Replaces the "New ..." caption with one naming the loaded object and its container.
            Text = "Edit " + (SharedObjectTypeEnum.TypeToStringForSingle(node.ObjectType) ?? "object") + " " + TableDesigner.Name + " in " + node.ContainerTitle;
        }

        public TableDesigner TableDesigner { get; }

        private void Save()
        {
            try
            {
                // The name is the only required field; a blank name shows a warning and returns
                // before the designer is changed.
                if (string.IsNullOrWhiteSpace(nameTextEdit.Text))
                {
                    App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show("Enter the object's name.", "Name is required",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, null, 1, this);
                    return;
                }

                // A blank schema or title becomes null; the values are trimmed, so " Orders " is
                // stored as "Orders".
                TableDesigner.Schema = string.IsNullOrWhiteSpace(schemaTextEdit.Text) ? null : schemaTextEdit.Text.Trim();
                TableDesigner.Name = nameTextEdit.Text.Trim();
                TableDesigner.Title = string.IsNullOrWhiteSpace(titleTextEdit.Text) ? null : titleTextEdit.Text.Trim();
                // TableDesigner.Save gets this form as owner; true closes with OK, and false
                // leaves the dialog open with the values already copied into the designer.
                if (TableDesigner.Save(this))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // An exception is shown and the dialog stays open with its inputs and columns.
                GeneralExceptionHandling.Handle(ex, this);
            }
        }
    }
}
