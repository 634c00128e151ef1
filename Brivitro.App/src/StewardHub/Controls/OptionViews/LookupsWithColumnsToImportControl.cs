/*
 * Shows one lookup picked in the Steward Hub and lets the user import the current values of its
 * linked columns into it. SetParametersAsync takes the focused object and updates the info text.
 * For a lookup, it also creates the profiling services on first use and passes the lookup id to
 * both the import service and the column picker, which offers only the columns matching
 * ColumnsPredicate. The import button is enabled only while a lookup is shown and at least one
 * column is selected. After an import that stored values, the picker is refreshed; if it then has
 * no selected columns, the lookup is marked completed and the row is reported done.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.Lookups;
using Brivitro.Model.Data.StewardHub.Models;
using DevExpress.XtraEditors;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    /// <summary>
    /// Steward Hub view for one lookup with linked columns whose values were never imported: the
    /// user picks columns and imports their current values into the lookup.
    /// </summary>
    public class LookupsWithColumnsToImportControl : BaseStewardHubOptionView, IViewForLookupValuesRefresh
    {
        private readonly LabelControl infoLabelControl = new LabelControl { Dock = DockStyle.Top, AutoSize = false, Height = 28 };
        private readonly ImportLookupValuesUserControl importLookupValuesUserControl = new ImportLookupValuesUserControl { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly SimpleButton importSimpleButton = new SimpleButton { Text = "Import values", Width = 110 };
        /// <summary>
        /// Created with this view as its target; the service works on the view through
        /// IViewForLookupValuesRefresh.
        /// </summary>
        private readonly ImportLookupValuesService<LookupsWithColumnsToImportControl> importLookupValuesService;

        /// <summary>
        /// Both services stay null until the first lookup is shown, and the import click returns
        /// early while there is no lookup.
        /// </summary>
        private IDataProfilingManagerService dataProfilingManagerService;
        private IDataProfilingService dataProfilingService;
        /// <summary>
        /// Null when the focused object is not a lookup; the picker is then hidden and the select
        /// prompt is shown.
        /// </summary>
        private LookupForStewardHub lookup;

        /// <summary>
        /// Defaults to true; nothing in this view changes it.
        /// </summary>
        public bool IsClosingEnabled { get; set; } = true;
        public bool AnythingChanged { get; set; }
        public ImportLookupValuesUserControl ImportLookupValuesUserControl => importLookupValuesUserControl;

        /// <summary>
        /// Which linked columns are offered; all of them here, stale ones in the refresh view.
        /// </summary>
        protected virtual Predicate<LinkedColumnForImporting> ColumnsPredicate => x => x.LastLookupSynchronizationDate == null;

        public LookupsWithColumnsToImportControl()
        {
            importLookupValuesService = new ImportLookupValuesService<LookupsWithColumnsToImportControl>(this);

            buttonsPanel.Controls.Add(importSimpleButton);
            Controls.Add(importLookupValuesUserControl);
            Controls.Add(buttonsPanel);
            // Docking starts from the last control added, so the info label takes the top and the
            // buttons take the bottom before the picker fills the middle.
            Controls.Add(infoLabelControl);

            importLookupValuesUserControl.ColumnsSelectionChanged += SetButtonState;
            importSimpleButton.Click += ImportSimpleButton_Click;
            // With no lookup yet, this shows the prompt, hides the picker and disables the button.
            ShowLookup();
        }

        protected virtual string GetSelectLookupInfo()
        {
            // Virtual so a derived view can word the prompt for its own list.
            return "🛈 Select a lookup on the left to see its details and linked columns for importing values.";
        }

        /// <summary>
        /// Shows the lookup given (a lookup row of the Steward Hub) with its columns to import.
        /// </summary>
        public override Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            // Any other object, or null, clears the lookup.
            lookup = focusedObject as LookupForStewardHub;
            ShowLookup();
            if (lookup != null)
            {
                // The services must exist before the picker below receives the manager service.
                EnsureDataProfilingServices();
                importLookupValuesService.SetLookup(lookup.Id);
                importLookupValuesUserControl.SetParameters(lookup.Id, dataProfilingManagerService, columnsPredicate: ColumnsPredicate);
            }

            // All work here is synchronous, and the token source is not used.
            return Task.CompletedTask;
        }

        private void ImportSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A click with no lookup does nothing.
                if (lookup == null)
                {
                    return;
                }

                // The service shows how the import went and sets AnythingChanged when values were
                // stored.
                AnythingChanged = false;
                importLookupValuesService.ImportValues(new NoHandlingHandler(), dataProfilingService, dataProfilingManagerService);
                if (AnythingChanged)
                {
                    importLookupValuesUserControl.RefreshData();
                    // The row counts as completed only when the refreshed picker has no selected
                    // columns left.
                    if (importLookupValuesUserControl.SelectedColumns.Count == 0)
                    {
                        if (lookup is IStewardHubNavigationObject navigationObject)
                        {
                            // Only objects implementing the navigation interface get the flag;
                            // OnRowCompleted is raised either way.
                            navigationObject.Completed = true;
                        }

                        OnRowCompleted();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported with the containing form as owner, and the view stays as
                // it was.
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }

        /// <summary>
        /// The profiling services are made once, the first time a lookup is shown, with the
        /// profiling switch read from the repository.
        /// </summary>
        private void EnsureDataProfilingServices()
        {
            // The manager service is created together with this one, so checking one of them is
            // enough.
            if (dataProfilingService != null)
            {
                return;
            }

            dataProfilingManagerService = new DataProfilingManagerService();
            dataProfilingService = new DataProfilingService(StaticData.UnitOfWork, dataProfilingManagerService, new ColumnProfilingTypeConverter());
            // The switch is read only here, when the services are first created.
            dataProfilingService.RefreshDataProfilingKillerSwitchMode();
        }

        private void ShowLookup()
        {
            // Shows the prompt when there is no lookup, or the lookup's name when one is set.
            infoLabelControl.Text = lookup == null ? GetSelectLookupInfo() : $"Lookup: {lookup.Name}";
            importLookupValuesUserControl.Visible = lookup != null;
            SetButtonState();
        }

        private void SetButtonState()
        {
            // Example: with a lookup shown and two columns selected the button is enabled; with no
            // lookup, or with no columns selected, it is disabled.
            importSimpleButton.Enabled = lookup != null && importLookupValuesUserControl.SelectedColumns.Count > 0;
        }
    }
}
