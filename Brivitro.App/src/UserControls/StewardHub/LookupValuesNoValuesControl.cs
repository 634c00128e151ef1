/*
 * Shows one Steward Hub lookup that has no values and lets the user import them.
 * SetParametersAsync only stores the focused lookup and redraws; nothing is loaded asynchronously.
 * The import button opens the import form through LookupsHelper. The row counts as done only when
 * the form reports success and the repository then holds at least one approved value for the
 * lookup. In that case the lookup is flagged completed, the view is redrawn and OnRowCompleted is
 * called.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.History.Services;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Model.Data.StewardHub.Models;
using DevExpress.XtraEditors;

namespace Brivitro.App.UserControls.StewardHub
{
    /// <summary>
    /// Steward Hub view for one lookup that has no values yet: it offers importing the values from
    /// the columns linked to the lookup.
    /// </summary>
    public class LookupValuesNoValuesControl : BaseStewardHubOptionView
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMetadataEditorUserControl metadataEditorUserControl;
        private readonly IWorkflowsDataController workflowsDataController;
        private readonly IHistoryInserterService historyInserterService;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;

        private readonly LabelControl infoLabelControl = new LabelControl { Dock = DockStyle.Top, AutoSize = false, Height = 48 };
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
        private readonly SimpleButton importSimpleButton = new SimpleButton { Text = "Import values", Width = 110 };

        private LookupForStewardHub lookup;

        public LookupValuesNoValuesControl(IUnitOfWork unitOfWork, IMetadataEditorUserControl metadataEditorUserControl,
            IWorkflowsDataController workflowsDataController, IHistoryInserterService historyInserterService,
            IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.unitOfWork = unitOfWork;
            this.metadataEditorUserControl = metadataEditorUserControl;
            this.workflowsDataController = workflowsDataController;
            this.historyInserterService = historyInserterService;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;

            buttonsPanel.Controls.Add(importSimpleButton);
            Controls.Add(buttonsPanel);
            Controls.Add(infoLabelControl);
            importSimpleButton.Click += ImportSimpleButton_Click;
            ShowLookup();
        }

        public override Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            // Anything other than a LookupForStewardHub becomes null, which shows the prompt to
            // pick a lookup.
            lookup = focusedObject as LookupForStewardHub;
            ShowLookup();
            return Task.CompletedTask;
        }

        private void ImportSimpleButton_Click(object sender, EventArgs e)
        {
            // Failures from the form or the repository go to GeneralExceptionHandling with the
            // owning form, and the view stays as it was.
            try
            {
                // The button is disabled without a lookup, but this guard also keeps the handler
                // from running on null.
                if (lookup == null)
                {
                    return;
                }

                // The values come from the columns linked to the lookup; once some were imported
                // the lookup is no longer without values.
                if (LookupsHelper.ShowImportLookupValuesForm(lookup.Id, lookup.Name, metadataEditorUserControl, dataProfilingService, dataProfilingManagerService)
                    && unitOfWork.Lookups.GetApprovedLookupValues(lookup.Id).Count > 0)
                {
                    // Completed is set only through IStewardHubNavigationObject. ShowLookup reads
                    // that flag to choose the text and to disable the button.
                    if (lookup is IStewardHubNavigationObject navigationObject)
                    {
                        navigationObject.Completed = true;
                    }

                    // Redrawing before OnRowCompleted means the text already reads "has values
                    // now" and the button is disabled.
                    ShowLookup();
                    OnRowCompleted();
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }

        private void ShowLookup()
        {
            // Three texts: a prompt when no lookup is shown, a confirmation once completed, and
            // otherwise the lookup with its database title and a hint to import.
            infoLabelControl.Text = lookup == null
                ? "🛈 Select a lookup on the left to define its values."
                : lookup.Completed
                    ? $"Lookup {lookup.NameWithTitle} has values now."
                    : $"Lookup {lookup.NameWithTitle} ({lookup.DatabaseTitle}) has no values. Import them from the columns linked to it.";
            // Import is offered only for a shown lookup that is not yet completed.
            importSimpleButton.Enabled = lookup != null && !lookup.Completed;
        }
    }
}
