/*
 * Turns a steward's suggestion into a new glossary term. The constructor fills the type picker
 * from the navigation data layer and hides the title field. A type change sets the icon shown in
 * the name box. Save validates the input, creates the term through the adding manager, reloads the
 * open container, then links the columns picked in the suggestions view to the new term. The
 * glossary and workflow status from the last successful save are kept in static properties and
 * handed to the base class as its selected parent and status.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Glossaries;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Forms
{
    public class ApproveTermSuggestionForm : ApproveObjectSuggestionForm
    {
        private readonly IObjectsAddingManager objectsAddingManager;

        /// <summary>
        /// Yields null when the picker holds no int value.
        /// </summary>
        private int? TermTypeId => typeImageComboBoxEdit.EditValue as int?;

        /// <summary>
        /// Null when no loaded type matches, in which case the icon lookup receives a null icon id.
        /// </summary>
        private GlossaryTermTypes ChosenType => termTypes.FirstOrDefault(x => x.TermTypeId == TermTypeId);
        private Bitmap TermTypeIcon => GlossaryClassSupport.GetTermIcon(ChosenType?.IconId, true);

        /// <summary>
        /// Static, so the value is shared by every instance of this form and outlives the form that
        /// set it.
        /// </summary>
        private static int? LastSelectedGlossaryId { get; set; }
        protected override int? SelectedParentId => LastSelectedGlossaryId;
        private static int? LastSelectedWorkflowStatusId { get; set; }
        protected override int? SelectedWorkflowStatusId => LastSelectedWorkflowStatusId;
        protected override string ParentCaption => "Glossary:";

        protected override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Term;
        public override int NewObjectId => newTermId;

        /// <summary>
        /// Stays 0 until Save runs, and becomes -1 when the manager returns no id.
        /// </summary>
        private int newTermId = 0;
        private List<GlossaryTermTypes> termTypes;

        public ApproveTermSuggestionForm(IUnitOfWork unitOfWork, INavigationDataLayerController navigationDataLayerController, IMenuProgressController menuProgressController,
            INavigationController navigationController, IObjectsAddingManager objectsAddingManager, IWorkflowsDataController workflowsDataController) : base(unitOfWork, menuProgressController, navigationController, workflowsDataController)
        {
            this.objectsAddingManager = objectsAddingManager;

            SetTermTypes(navigationDataLayerController);
            HideTitleField();

            typeImageComboBoxEdit.EditValueChanged += typeImageComboBoxEdit_EditValueChanged;
        }

        /// <summary>
        /// Any failure while fetching the icon is swallowed, so the name box keeps its previous
        /// icon.
        /// </summary>
        private void typeImageComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                nameTextEdit.Properties.ContextImageOptions.Image = TermTypeIcon;
            }
            catch { }
        }

        private void SetTermTypes(INavigationDataLayerController navigationDataLayerController)
        {
            termTypes = navigationDataLayerController.GetTermTypesObjects().Values.ToList();
            typeImageComboBoxEdit.Properties.Items.Clear();
            // The image index is the icon id minus one: an IconId of 3 picks image 2 of
            // TermIconsSmall. A type with no IconId throws on Value.
            var items = termTypes.Select(x =>
                new ImageComboBoxItem(x.Title, x.TermTypeId, x.IconId.Value - 1))
                    .ToArray();
            typeImageComboBoxEdit.Properties.SmallImages = GlossaryClassSupport.TermIconsSmall;
            typeImageComboBoxEdit.Properties.Items.AddRange(items);
            // Shows at most 10 rows before scrolling, so 4 types show 4 rows and 25 types show 10.
            typeImageComboBoxEdit.Properties.DropDownRows = Math.Min(10, termTypes.Count);
            typeImageComboBoxEdit.Properties.AllowNullInput = DefaultBoolean.False;
            // Starts the picker on the first type, which fits the no-null-input setting. This
            // needs at least one term type to be loaded.
            typeImageComboBoxEdit.EditValue = termTypes.FirstOrDefault().TermTypeId;
        }

        protected override bool Save()
        {
            ProgressWaitFormInvoker.ShowMarqueeProgressWaitForm(this, "Verifying data before saving...");

            // Ends any edit still open in the linked-columns view before its selection is read
            // below.
            linkedColumnsSuggestionsViewControl.CloseEditor();

            if (!ValidateEnteredData())
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                return false;
            }
            try
            {
                ProgressWaitFormInvoker.ChangeWaitFormLabel("Saving term...");
                // A null id from the manager becomes -1, so no links are saved and Save returns
                // false. The container is reloaded either way.
                newTermId = objectsAddingManager.AddNewGlossaryEntry(ProvidedDocumentationId, null, ProvidedName, TermTypeId, null, null, workflowStatusControl.SelectedStatusId) ?? -1;
                navigationController.ReloadOpenedContainerContent(true, true);
                if (newTermId > 0)
                {
                    // Each selected column becomes a link to the new term, flagged as modified and
                    // selected. Selected objects of other types are dropped by OfType.
                    new GlossaryMappingService(unitOfWork).ProcessSavingDataLinks(
                    linkedColumnsSuggestionsViewControl.SelectedObjects.OfType<Model.Data.StewardHub.Models.ColumnForLinkingSuggestion>()
                    .Select(x =>
                        new DataLinkObjectExtended
                        {
                            TermId = newTermId,
                            ElementId = x.Id,
                            ElementType = x.Type,
                            ObjectId = x.ObjectId,
                            ObjectType = x.ObjectType,
                            IsModified = true,
                            IsSelected = true
                        }));
                }
                // Reached whenever no exception occurs, even when the id is -1, so these choices
                // carry over to the next form.
                LastSelectedGlossaryId = ProvidedDocumentationId;
                LastSelectedWorkflowStatusId = workflowStatusControl.SelectedStatusId;
                return newTermId > 0;
            }
            catch (Exception ex)
            {
                // The wait form is closed here and again in finally, so this close happens before
                // the error dialog is shown.
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                GeneralExceptionHandling.Handle(ex, "Error while saving term", FindForm());
                return false;
            }
            finally
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
            }
        }

        protected override bool ValidateEnteredData()
        {
            // The base checks run first, and any failure there stops validation.
            if (!base.ValidateEnteredData())
                return false;

            if (string.IsNullOrWhiteSpace(nameTextEdit.Text))
            {
                errorProvider.SetError(typeImageComboBoxEdit, "Type can not be empty", ErrorType.Critical);
                return false;
            }

            return true;
        }
    }
}
