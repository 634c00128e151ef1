/*
 * Base dialog for approving a suggested object. It lays out name, title, type, documentation and
 * workflow status fields above a grid of suggested column links, with Approve and Cancel at the
 * bottom. Callers fill it with SetParameters before showing it. OnLoad then sets the parent
 * caption and fills the documentation list and workflow statuses from the subclass's ObjectType
 * and preselections. Approve calls the subclass's Save, and only a true result closes the dialog
 * with OK, after which NewObjectId is meaningful. Subclasses can hide the type or title field,
 * change the caption and preselections, and extend ValidateEnteredData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controls;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Controls;
using Brivitro.App.Workflows.Models;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Documentations;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Brivitro.App.StewardHub.Forms
{
    /// <summary>
    /// Dialog that turns a suggested object into a real one: the user gives its name, title, type,
    /// documentation (parent) and workflow status and picks which suggested columns to link.
    /// Subclasses save the object; the dialog closes with OK when Save succeeds.
    /// </summary>
    public abstract class ApproveObjectSuggestionForm : BaseXtraForm
    {
        protected readonly IUnitOfWork unitOfWork;
        protected readonly IMenuProgressController menuProgressController;
        protected readonly INavigationController navigationController;
        protected readonly IWorkflowsDataController workflowsDataController;

        /// <summary>
        /// The editors are protected so that subclasses can read them in Save and set them up in
        /// their own code.
        /// </summary>
        protected readonly TextEdit nameTextEdit = new TextEdit();
        protected readonly TextEdit titleTextEdit = new TextEdit();
        protected readonly ImageComboBoxEdit typeImageComboBoxEdit = new ImageComboBoxEdit();
        protected readonly HyperLinkedImageComboBoxEdit databaseHyperLinkedImageComboBoxEdit = new HyperLinkedImageComboBoxEdit();
        protected readonly WorkflowStatusControl workflowStatusControl = new WorkflowStatusControl();
        protected readonly LinkedColumnsSuggestionsViewControl linkedColumnsSuggestionsViewControl = new LinkedColumnsSuggestionsViewControl();
        /// <summary>
        /// Shows validation errors next to the editors; ValidateEnteredData clears them at the
        /// start of every run.
        /// </summary>
        protected readonly DXErrorProvider errorProvider = new DXErrorProvider();

        private readonly LabelControl titleLabelControl = new LabelControl { Text = "Title:" };
        private readonly LabelControl typeLabelControl = new LabelControl { Text = "Type:" };
        private readonly LabelControl parentLabelControl = new LabelControl();
        private readonly SimpleButton approveSimpleButton = new SimpleButton { Text = "Approve" };
        private readonly SimpleButton cancelSimpleButton = new SimpleButton { Text = "Cancel" };

        /// <summary>
        /// Id of the object created by a successful Save.
        /// </summary>
        public abstract int NewObjectId { get; }
        /// <summary>
        /// Decides which documentation list is offered (glossaries for Term) and which workflow's
        /// statuses are shown.
        /// </summary>
        protected abstract SharedObjectTypeEnum.ObjectType ObjectType { get; }
        /// <summary>
        /// Status preselected when the dialog opens; null picks the workflow's default status.
        /// </summary>
        protected virtual int? SelectedWorkflowStatusId => null;
        /// <summary>
        /// Documentation preselected when the dialog opens; null leaves the choice to the user.
        /// </summary>
        protected virtual int? SelectedParentId => null;
        /// <summary>
        /// Used as the parent label and, without its trailing colon, in the error shown when no
        /// parent is chosen.
        /// </summary>
        protected virtual string ParentCaption => "Documentation:";

        /// <summary>
        /// Null while the editor has no text; otherwise surrounding spaces are removed, so "
        /// Orders " becomes "Orders".
        /// </summary>
        protected string ProvidedName => nameTextEdit.Text?.Trim();
        protected string ProvidedTitle => titleTextEdit.Text?.Trim();
        /// <summary>
        /// Database id of the chosen documentation; 0 while none is chosen.
        /// </summary>
        protected int ProvidedDocumentationId => (databaseHyperLinkedImageComboBoxEdit.EditValue as DocumentationForMenuObject)?.DatabaseId ?? 0;

        protected ApproveObjectSuggestionForm(IUnitOfWork unitOfWork, IMenuProgressController menuProgressController,
            INavigationController navigationController, IWorkflowsDataController workflowsDataController)
        {
            this.unitOfWork = unitOfWork;
            this.menuProgressController = menuProgressController;
            this.navigationController = navigationController;
            this.workflowsDataController = workflowsDataController;

            Text = "Approve suggestion";
            Width = 700;
            Height = 560;

            // Two columns: 110 pixels for labels and the rest for editors. AddField adds a label
            // and then its editor, so each pair fills one row.
            var fieldsTableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            fieldsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddField(fieldsTableLayoutPanel, new LabelControl { Text = "Name:" }, nameTextEdit);
            AddField(fieldsTableLayoutPanel, titleLabelControl, titleTextEdit);
            AddField(fieldsTableLayoutPanel, typeLabelControl, typeImageComboBoxEdit);
            AddField(fieldsTableLayoutPanel, parentLabelControl, databaseHyperLinkedImageComboBoxEdit);
            AddField(fieldsTableLayoutPanel, new LabelControl { Text = "Status:" }, workflowStatusControl);

            // Right-to-left flow puts the first button added, Cancel, at the far right, with
            // Approve to its left.
            var buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttonsPanel.Controls.Add(cancelSimpleButton);
            buttonsPanel.Controls.Add(approveSimpleButton);

            // Docking is laid out in reverse order of adding. The bottom buttons and the top
            // fields therefore take their space first, and the links grid fills what remains.
            linkedColumnsSuggestionsViewControl.Dock = DockStyle.Fill;
            Controls.Add(linkedColumnsSuggestionsViewControl);
            Controls.Add(fieldsTableLayoutPanel);
            Controls.Add(buttonsPanel);

            approveSimpleButton.Click += ApproveSimpleButton_Click;
            // Cancel closes the dialog without calling Save.
            cancelSimpleButton.Click += (_, _) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
        }

        /// <summary>
        /// Fills the dialog with the suggestion: its name (also used as title) and the suggested
        /// links shown for selection.
        /// </summary>
        public void SetParameters(string suggestedName, IList suggestedLinks)
        {
            // The suggested name fills both name and title, and the user can change either before
            // approving.
            nameTextEdit.Text = suggestedName;
            titleTextEdit.Text = suggestedName;
            linkedColumnsSuggestionsViewControl.SetDataSource(suggestedLinks);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When the dialog is opened in the designer, data loading is skipped.
            if (DesignMode)
            {
                return;
            }

            // These steps run at load time rather than in the base constructor, so overridden
            // caption, type and preselections are read after the subclass's own constructor has
            // run.
            parentLabelControl.Text = ParentCaption;
            SetDocumentations();
            SetWorkflowStatuses();
        }

        /// <summary>
        /// Saves the approved object; true when it was saved.
        /// </summary>
        protected abstract bool Save();

        /// <summary>
        /// A name and a documentation are required; errors are shown at the fields.
        /// </summary>
        protected virtual bool ValidateEnteredData()
        {
            // Old marks are cleared first, so a field that has been corrected stops showing its
            // error.
            errorProvider.ClearErrors();
            bool valid = true;
            if (string.IsNullOrWhiteSpace(ProvidedName))
            {
                errorProvider.SetError(nameTextEdit, "Name can not be empty", ErrorType.Critical);
                valid = false;
            }

            // ProvidedDocumentationId is 0 when nothing is chosen, so this check catches an empty
            // documentation choice.
            if (ProvidedDocumentationId <= 0)
            {
                // Example: the default caption "Documentation:" gives "Documentation must be
                // chosen".
                errorProvider.SetError(databaseHyperLinkedImageComboBoxEdit, $"{ParentCaption.TrimEnd(':')} must be chosen", ErrorType.Critical);
                valid = false;
            }

            return valid;
        }

        protected void HideTypeField()
        {
            typeLabelControl.Visible = false;
            typeImageComboBoxEdit.Visible = false;
        }

        protected void HideTitleField()
        {
            titleLabelControl.Visible = false;
            titleTextEdit.Visible = false;
        }

        private void ApproveSimpleButton_Click(object sender, EventArgs e)
        {
            // A failed Save keeps the dialog open so the input can be corrected; showing the
            // reason is left to Save.
            if (!Save())
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Terms go to glossaries, other objects to database documentations.
        /// </summary>
        private void SetDocumentations()
        {
            List<DocumentationForMenuObject> documentations = ObjectType == SharedObjectTypeEnum.ObjectType.Term
                ? unitOfWork.Glossary.GetDataForMenu()
                : unitOfWork.Database.GetDataWithoutGlossaryForMenu();

            databaseHyperLinkedImageComboBoxEdit.Properties.Items.Clear();
            // Items are sorted by title and carry the documentation object itself as their value,
            // which ProvidedDocumentationId reads back.
            databaseHyperLinkedImageComboBoxEdit.Properties.Items.AddRange(documentations
                .OrderBy(x => x.Title)
                .Select(x => new ImageComboBoxItem(x.Title, x))
                .ToArray());

            if (SelectedParentId.HasValue)
            {
                // When no documentation has the preselected id, the value becomes null and the
                // user must pick one.
                databaseHyperLinkedImageComboBoxEdit.EditValue = documentations.FirstOrDefault(x => x.DatabaseId == SelectedParentId.Value);
            }
        }

        private void SetWorkflowStatuses()
        {
            WorkflowStatusObject defaultStatus = workflowsDataController.GetDefaultStatusForTypeOrClass(ObjectType);
            // Without a default status for the type, the status control is left without data.
            if (defaultStatus == null)
            {
                return;
            }

            // The statuses offered are all those in the same workflow as the default status.
            List<WorkflowStatusObject> statuses = workflowsDataController.GetAllStatusesInSameWorkflow(defaultStatus.WorkflowStatusId);
            // A remembered status is used only while it still belongs to this workflow.
            int statusId = SelectedWorkflowStatusId.HasValue && statuses.Any(x => x.WorkflowStatusId == SelectedWorkflowStatusId.Value)
                ? SelectedWorkflowStatusId.Value
                : defaultStatus.WorkflowStatusId;
            workflowStatusControl.SetDataSource(statuses, statusId, workflowsDataController);
        }

        private static void AddField(TableLayoutPanel tableLayoutPanel, Control label, Control editor)
        {
            // Each editor fills its cell, so it stretches with the dialog's width.
            editor.Dock = DockStyle.Fill;
            tableLayoutPanel.Controls.Add(label);
            tableLayoutPanel.Controls.Add(editor);
        }
    }
}
