/*
 * Lets a user approve a suggested lookup and save it. Save copies the form's name, title, database
 * and workflow status into a LookupDesigner, validates the input, saves through the designer,
 * links the chosen columns to the saved lookup and adds it to the navigation tree. Any edit in
 * these fields or the column grid marks the designer as changed. After a successful save, the
 * database and status are kept in static properties, so later instances of this form start with
 * them selected.
 */
using System;
using System.Linq;
using Brivitro.App.Forms.Lookups.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.Shared.Enums;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.History.Services;
using Brivitro.App.DataProfiling.Services;
using Brivitro.Model.Data.Workflows;

namespace Brivitro.App.StewardHub.Forms
{
    public class ApproveLookupSuggestionForm : ApproveObjectSuggestionForm
    {
        /// <summary>
        /// Built once per form in the Approve synchronize state; its LookupId is what NewObjectId
        /// reports.
        /// </summary>
        private readonly LookupDesigner lookupDesigner;

        public override int NewObjectId => lookupDesigner.LookupId;
        protected override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Lookup;
        /// <summary>
        /// Static, so the value is shared by all instances; it stays null until the first
        /// successful save.
        /// </summary>
        private static int? LastSelectedWorkflowStatusId { get; set; }
        protected override int? SelectedWorkflowStatusId => LastSelectedWorkflowStatusId;
        private static int? LastSelectedDatabaseId { get; set; }
        protected override int? SelectedParentId => LastSelectedDatabaseId;

        public ApproveLookupSuggestionForm(IUnitOfWork unitOfWork, IMenuProgressController menuProgressController,
            INavigationController navigationController, IWorkflowsDataController workflowsDataController,
            IHistoryInserterService historyInserterService, IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService) : base(unitOfWork, menuProgressController, navigationController, workflowsDataController)
        {
            lookupDesigner = new LookupDesigner(workflowsDataController, historyInserterService,
                dataProfilingService, dataProfilingManagerService)
            { SynchronizeState = SynchronizeStateEnum.SynchronizeState.Approve };

            nameTextEdit.EditValueChanged += (_, _) => lookupDesigner.IsChanged = true;
            titleTextEdit.EditValueChanged += (_, _) => lookupDesigner.IsChanged = true;
            databaseHyperLinkedImageComboBoxEdit.EditValueChanged += (_, _) => lookupDesigner.IsChanged = true;
            linkedColumnsSuggestionsViewControl.GridView.CellValueChanged += (_, _) => lookupDesigner.IsChanged = true;
            workflowStatusControl.StatusChanged += () => lookupDesigner.IsChanged = true;

            HideTypeField();
        }

        protected override bool Save()
        {
            ProgressWaitFormInvoker.ShowMarqueeProgressWaitForm(this, "Verifying data before saving...");

            // Ends any open grid cell edit first, so a value still in the editor is committed
            // before the selected column ids are read.
            linkedColumnsSuggestionsViewControl.CloseEditor();
            lookupDesigner.Name = ProvidedName;
            lookupDesigner.Title = ProvidedTitle;
            lookupDesigner.DatabaseId = ProvidedDocumentationId;
            lookupDesigner.WorkflowStatusId = workflowStatusControl.SelectedStatusId;

            // When validation fails, the wait form is closed and nothing is saved.
            if (!ValidateEnteredData())
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                return false;
            }

            try
            {
                ProgressWaitFormInvoker.ChangeWaitFormLabel("Saving data to database...");
                // When the designer's save returns false, the method returns at once, and the
                // finally block still closes the wait form.
                if (!lookupDesigner.Save(this))
                    return false;

                // This uses the LookupId that the designer holds after its save, so linking must
                // come after the save.
                unitOfWork.Lookups.LinkColumnsToLookup(lookupDesigner.LookupId, linkedColumnsSuggestionsViewControl.SelectedObjectsIds);
                navigationController.AddObjectNode(lookupDesigner.LookupId, lookupDesigner.ObjectTypeValue);
                if (menuProgressController.ProgressIsVisible)
                {
                    navigationController.RefreshObjectProgress(lookupDesigner.LookupId, lookupDesigner.ObjectTypeValue);
                }
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                // These are remembered only on success, so a failed save keeps the previous
                // defaults.
                LastSelectedDatabaseId = ProvidedDocumentationId;
                LastSelectedWorkflowStatusId = workflowStatusControl.SelectedStatusId;

                return true;
            }
            catch (Exception ex)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                // Any exception from saving, linking or navigation is reported against the owning
                // form, and false is returned.
                GeneralExceptionHandling.Handle(ex, "Error while saving lookup", this.FindForm());
                return false;
            }
            finally
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
            }
        }
    }
}
