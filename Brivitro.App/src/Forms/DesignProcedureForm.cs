/*
 * Lets the user enter or change a procedure-like object's schema, name, title and parameter list,
 * and hands the result to a ProcedureDesigner that does the saving. The first constructor builds
 * the layout and a new designer for the container. The node constructor reuses that layout, then
 * swaps in a designer opened on the stored object, rebinds the grid to its parameters and fills
 * the text boxes. The grid edits the designer's Parameters list directly, while schema, name and
 * title are copied into the designer only in Save. ProcedureDesigner.Save then decides whether the
 * dialog closes with OK.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Forms.Tools;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Dialog that designs a new procedure-like object (procedure, function, or a report's
    /// parameters) by hand: its schema, name, title and parameters. Saving adds it through
    /// ProcedureDesigner, which then holds the new object's id. Opened on a stored procedure-like
    /// object, it edits that object and its parameters in place.
    /// </summary>
    public class DesignProcedureForm : BaseXtraForm
    {
        /// <summary>
        /// The schema, name and title text reaches the designer only when Save runs, so a cancelled
        /// dialog never copies it there.
        /// </summary>
        private readonly TextEdit schemaTextEdit;
        private readonly TextEdit nameTextEdit;
        private readonly TextEdit titleTextEdit;
        private readonly GridView parametersGridView;
        private readonly GridControl parametersGridControl;

        public DesignProcedureForm(Form parentForm, int containerId, string containerTitle, SharedObjectTypeEnum.ObjectType objectType,
            CustomFieldsSupport customFieldsSupport, SharedDatabaseClassEnum.DatabaseClass containerClass, IHistoryInserterService historyInserterService)
        {
            Owner = parentForm;
            // The grid below is bound to this designer's Parameters list; the add and remove
            // buttons also change that list.
            ProcedureDesigner = new ProcedureDesigner(containerId, objectType, customFieldsSupport, historyInserterService);

            // When the object type has no single-object name, the caption falls back to "object".
            Text = "New " + (SharedObjectTypeEnum.TypeToStringForSingle(objectType) ?? "object") + " in " + containerTitle;
            Size = new Size(700, 520);
            MinimizeBox = false;
            ShowInTaskbar = false;

            var labels = new[] { "Schema:", "Name:", "Title:" };
            for (int i = 0; i < labels.Length; i++)
            {
                // Labels sit at y 16, 48 and 80, four pixels below the text edits at 12, 44 and
                // 76, so each label lines up with its editor.
                Controls.Add(new LabelControl { Text = labels[i], Location = new Point(12, 16 + i * 32) });
            }
            schemaTextEdit = new TextEdit { Name = "schemaTextEdit", Location = new Point(80, 12), Width = 590, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            nameTextEdit = new TextEdit { Name = "nameTextEdit", Location = new Point(80, 44), Width = 590, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            titleTextEdit = new TextEdit { Name = "titleTextEdit", Location = new Point(80, 76), Width = 590, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };

            parametersGridView = new GridView();
            // Each column's FieldName is a ParameterRow property name, so the grid reads and
            // writes those properties on the rows of the bound list.
            parametersGridView.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = nameof(ParameterRow.Name), Caption = "Parameter", Visible = true },
                new GridColumn { FieldName = nameof(ParameterRow.DataType), Caption = "Data type", Visible = true },
                new GridColumn { FieldName = nameof(ParameterRow.ParameterMode), Caption = "Mode (IN, OUT, INOUT)", Visible = true },
                new GridColumn { FieldName = nameof(ParameterRow.Title), Caption = "Title", Visible = true },
                new GridColumn { FieldName = nameof(ParameterRow.Description), Caption = "Description", Visible = true }
            });
            // Bound to the designer created above; the node constructor replaces that designer and
            // so must set this DataSource again.
            parametersGridControl = new GridControl { Name = "parametersGridControl", Location = new Point(12, 108), Size = new Size(658, 320), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, DataSource = ProcedureDesigner.Parameters };
            parametersGridControl.MainView = parametersGridView;

            var addParameterSimpleButton = new SimpleButton { Name = "addParameterSimpleButton", Text = "Add parameter", Location = new Point(12, 436), Size = new Size(110, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            var removeParameterSimpleButton = new SimpleButton { Name = "removeParameterSimpleButton", Text = "Remove", Location = new Point(128, 436), Size = new Size(90, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            var saveSimpleButton = new SimpleButton { Name = "saveSimpleButton", Text = "Save", Location = new Point(504, 436), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(590, 436), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { schemaTextEdit, nameTextEdit, titleTextEdit, parametersGridControl, addParameterSimpleButton, removeParameterSimpleButton, saveSimpleButton, cancelSimpleButton });
            // No AcceptButton is set, so Save runs only from its button; Escape or Cancel closes
            // the dialog with DialogResult.Cancel.
            CancelButton = cancelSimpleButton;

            addParameterSimpleButton.Click += (s, e) => ProcedureDesigner.AddParameter();
            removeParameterSimpleButton.Click += (s, e) =>
            {
                // The selected row handles are turned into ParameterRow objects and copied with
                // ToList before any removal, so removing rows cannot change the set being
                // iterated.
                foreach (var parameter in parametersGridView.GetSelectedRows().Select(x => parametersGridView.GetRow(x)).OfType<ParameterRow>().ToList())
                {
                    ProcedureDesigner.Parameters.Remove(parameter);
                }
            };
            saveSimpleButton.Click += (s, e) => Save();
        }

        /// <summary>
        /// Opens the stored procedure-like object of the node, with its parameters, for editing.
        /// </summary>
        public DesignProcedureForm(Form parentForm, DBTreeNode node, CustomFieldsSupport customFieldsSupport, IHistoryInserterService historyInserterService)
            : this(parentForm, node.ContainerId, node.ContainerTitle, node.ObjectType, customFieldsSupport, node.ContainerClass, historyInserterService)
        {
            // Replaces the designer made by the chained constructor with one loaded for the stored
            // object; the node's container values were used only for the layout and the caption.
            ProcedureDesigner = ProcedureDesigner.Open(node.Id, node.ObjectType, customFieldsSupport, historyInserterService);
            // Without this rebind, the grid would keep showing the parameter list of the discarded
            // designer.
            parametersGridControl.DataSource = ProcedureDesigner.Parameters;
            schemaTextEdit.Text = ProcedureDesigner.Schema;
            nameTextEdit.Text = ProcedureDesigner.Name;
            titleTextEdit.Text = ProcedureDesigner.Title;
            // Replaces the "New ..." caption with one naming the loaded object and its container.
            Text = "Edit " + (SharedObjectTypeEnum.TypeToStringForSingle(node.ObjectType) ?? "object") + " " + ProcedureDesigner.Name + " in " + node.ContainerTitle;
        }

        public ProcedureDesigner ProcedureDesigner { get; }

        private void Save()
        {
            try
            {
                // The name is the only required field; a blank or whitespace-only name shows a
                // warning and returns before anything is written to the designer.
                if (string.IsNullOrWhiteSpace(nameTextEdit.Text))
                {
                    App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show("Enter the object's name.", "Name is required",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, null, 1, this);
                    return;
                }

                // A blank schema or title becomes null; all three values are trimmed, so " Load "
                // is stored as "Load".
                ProcedureDesigner.Schema = string.IsNullOrWhiteSpace(schemaTextEdit.Text) ? null : schemaTextEdit.Text.Trim();
                ProcedureDesigner.Name = nameTextEdit.Text.Trim();
                ProcedureDesigner.Title = string.IsNullOrWhiteSpace(titleTextEdit.Text) ? null : titleTextEdit.Text.Trim();
                // ProcedureDesigner.Save gets this form as owner, and its result decides what
                // happens: true closes with OK, false leaves the dialog open with the values
                // already copied into the designer.
                if (ProcedureDesigner.Save(this))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // An exception is shown and the dialog stays open, keeping its inputs and grid
                // rows.
                GeneralExceptionHandling.Handle(ex, this);
            }
        }
    }
}
