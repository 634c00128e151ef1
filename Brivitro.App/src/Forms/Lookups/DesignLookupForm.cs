/*
 * Edits a lookup's name, title and values in a grid and saves them through a LookupDesigner. The
 * first constructor builds the layout and a designer for a new lookup in the given container. The
 * second constructor runs the first, then replaces the designer with one for a tree node's stored
 * lookup, rebinds the grid and fills in the name and title. The grid's BindingList wraps the
 * designer's DataSourceValues list, so rows added or edited here are the designer's own rows. Save
 * checks the name and the values, then calls LookupDesigner.Save and closes with OK only when it
 * succeeds.
 */
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Forms.Lookups.Tools;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Workflows.Controllers;
using Brivitro.CustomControls;
using Brivitro.Model.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// Dialog that designs a new lookup in a documentation: its name, title and values. Saving
    /// creates the lookup with its values through the lookup designer; after OK the new lookup is
    /// in LookupDesigner. Opened on a stored lookup, it edits the lookup and its values in place.
    /// </summary>
    public class DesignLookupForm : BaseXtraForm
    {
        /// <summary>
        /// Kept so that rows created by AddValue get the same custom fields support.
        /// </summary>
        private readonly CustomFieldsSupport customFieldsSupport;
        private readonly TextEdit nameTextEdit;
        private readonly TextEdit titleTextEdit;
        private readonly GridControl valuesGridControl;
        private readonly GridView valuesGridView;
        private readonly BindingList<LookupValueRow> values;

        public DesignLookupForm(Form parentForm, int containerId, string containerTitle, CustomFieldsSupport customFieldsSupport,
            IWorkflowsDataController workflowsDataController, IHistoryInserterService historyInserterService,
            IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.customFieldsSupport = customFieldsSupport;
            Owner = parentForm;
            // Designer for a new lookup: only the container and custom fields are known. The edit
            // constructor replaces it.
            LookupDesigner = new LookupDesigner(workflowsDataController, historyInserterService, dataProfilingService, dataProfilingManagerService)
            {
                DatabaseId = containerId,
                DocumentationTitle = containerTitle,
                CustomFieldsSupport = customFieldsSupport
            };

            // Title for the new-lookup case; the edit constructor overwrites it.
            Text = "New Lookup in " + containerTitle;
            Size = new Size(640, 480);
            MinimizeBox = false;
            ShowInTaskbar = false;

            Controls.Add(new LabelControl { Text = "Name:", Location = new Point(12, 16) });
            Controls.Add(new LabelControl { Text = "Title:", Location = new Point(12, 48) });
            nameTextEdit = new TextEdit { Name = "nameTextEdit", Location = new Point(70, 12), Width = 540, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            titleTextEdit = new TextEdit { Name = "titleTextEdit", Location = new Point(70, 44), Width = 540, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };

            // The BindingList wraps the designer's list instead of copying it. AllowNew is false
            // so the list cannot create blank rows itself; new rows come only from AddValue, which
            // sets their state.
            values = new BindingList<LookupValueRow>(LookupDesigner.DataSourceValues) { AllowNew = false };
            valuesGridView = new GridView();
            valuesGridView.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = nameof(LookupValueRow.Value), Caption = "Value", Visible = true },
                new GridColumn { FieldName = nameof(LookupValueRow.Title), Caption = "Title", Visible = true },
                new GridColumn { FieldName = nameof(LookupValueRow.Description), Caption = "Description", Visible = true }
            });
            valuesGridView.CellValueChanged += (s, e) =>
            {
                // Rows added in this session keep the Added state so they are still inserted; any
                // other edited row becomes Updated. E.g. editing a stored row's Title makes it
                // Updated, but editing a row from AddValue leaves it Added.
                if (valuesGridView.GetRow(e.RowHandle) is LookupValueRow row && row.RowState != ManagingRowsEnum.ManagingRows.Added)
                {
                    row.RowState = ManagingRowsEnum.ManagingRows.Updated;
                }
                // Any cell edit marks the whole lookup as changed.
                LookupDesigner.IsChanged = true;
            };
            valuesGridControl = new GridControl { Name = "valuesGridControl", Location = new Point(12, 80), Size = new Size(598, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, DataSource = values };
            valuesGridControl.MainView = valuesGridView;

            var addValueSimpleButton = new SimpleButton { Name = "addValueSimpleButton", Text = "Add value", Location = new Point(12, 392), Size = new Size(90, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            var removeValueSimpleButton = new SimpleButton { Name = "removeValueSimpleButton", Text = "Remove", Location = new Point(108, 392), Size = new Size(90, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            var saveSimpleButton = new SimpleButton { Name = "saveSimpleButton", Text = "Save", Location = new Point(444, 392), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Cancel carries DialogResult.Cancel and is also the form's CancelButton, so clicking
            // it or pressing Esc closes the form without running Save.
            var cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(530, 392), Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { nameTextEdit, titleTextEdit, valuesGridControl, addValueSimpleButton, removeValueSimpleButton, saveSimpleButton, cancelSimpleButton });
            CancelButton = cancelSimpleButton;

            addValueSimpleButton.Click += (s, e) => AddValue();
            removeValueSimpleButton.Click += (s, e) => RemoveSelectedValues();
            // Save is the only path that sets DialogResult.OK.
            saveSimpleButton.Click += (s, e) => Save();
        }

        /// <summary>
        /// Opens the stored lookup of the node, with its values, for editing.
        /// </summary>
        public DesignLookupForm(Form parentForm, DBTreeNode node, CustomFieldsSupport customFieldsSupport,
            IWorkflowsDataController workflowsDataController, IHistoryInserterService historyInserterService,
            IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
            : this(parentForm, node.ContainerId, node.ContainerTitle, customFieldsSupport, workflowsDataController, historyInserterService,
                dataProfilingService, dataProfilingManagerService)
        {
            // The chained constructor has already built the controls and handlers. Here the
            // get-only LookupDesigner is replaced by one loaded for the node, and OldName and
            // OldTitle are recorded so Save can detect renames.
            LookupDesigner = new LookupDesigner(node.Id, node.BaseName, customFieldsSupport, workflowsDataController, historyInserterService,
                dataProfilingService, dataProfilingManagerService)
            {
                DatabaseId = node.ContainerId,
                DocumentationTitle = node.ContainerTitle,
                Title = node.Title,
                OldName = node.BaseName,
                OldTitle = node.Title
            };
            // The list built by the chained constructor is dropped and the grid is rebound to the
            // new designer's rows. The handlers read the values field and LookupDesigner only when
            // they run, so they act on these new objects.
            values = new BindingList<LookupValueRow>(LookupDesigner.DataSourceValues) { AllowNew = false };
            valuesGridControl.DataSource = values;
            nameTextEdit.Text = LookupDesigner.Name;
            titleTextEdit.Text = LookupDesigner.Title;
            Text = "Edit Lookup " + LookupDesigner.Name + " in " + node.ContainerTitle;
        }

        public LookupDesigner LookupDesigner { get; }

        private void AddValue()
        {
            // New rows start as Added and Approved.
            values.Add(new LookupValueRow(customFieldsSupport)
            {
                RowState = ManagingRowsEnum.ManagingRows.Added,
                LookupValueStatus = LookupValueStatusEnum.LookupValueStatus.Approved
            });
            LookupDesigner.IsChanged = true;
        }

        private void RemoveSelectedValues()
        {
            // Selected row handles are mapped to their rows; OfType drops handles that do not give
            // a LookupValueRow.
            var rows = valuesGridView.GetSelectedRows().Select(x => valuesGridView.GetRow(x)).OfType<LookupValueRow>().ToArray();
            LookupDesigner.Remove(rows);
            // The designer performs the removal, and ResetBindings makes the grid reread the whole
            // list afterwards.
            values.ResetBindings();
        }

        private void Save()
        {
            try
            {
                // A name that is empty or only spaces is refused with a warning, and the form
                // stays open.
                if (string.IsNullOrWhiteSpace(nameTextEdit.Text))
                {
                    App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show("Enter the Lookup's name.", "Name is required",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, null, 1, this);
                    return;
                }

                LookupDesigner.Name = nameTextEdit.Text.Trim();
                // A blank title is stored as null, e.g. "  " becomes null.
                LookupDesigner.Title = string.IsNullOrWhiteSpace(titleTextEdit.Text) ? null : titleTextEdit.Text.Trim();
                // Only edit mode can report a change, and the comparison uses the trimmed values.
                // E.g. OldName "Status" with typed " Status " gives "Status", so nothing counts as
                // changed; a new lookup always gets false.
                LookupDesigner.IsNameOrTitleChanged = LookupDesigner.IsEditMode
                    && (LookupDesigner.Name != LookupDesigner.OldName || LookupDesigner.Title != LookupDesigner.OldTitle);
                // CheckValues must run before HasDuplicatesOrEmptyNames is read.
                LookupDesigner.CheckValues();
                if (LookupDesigner.HasDuplicatesOrEmptyNames)
                {
                    App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show("Values must not be empty or repeated.", "Invalid values",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, null, 1, this);
                    // The grid is redrawn after the check, and the form stays open for
                    // corrections.
                    valuesGridControl.Refresh();
                    return;
                }

                // On false the dialog stays open and DialogResult is left as it was.
                if (LookupDesigner.Save(this))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception, from validation or from saving, goes to the general handler, and
                // the form stays open.
                GeneralExceptionHandling.Handle(ex, this);
            }
        }
    }
}
