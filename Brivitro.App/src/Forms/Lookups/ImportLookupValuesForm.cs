/*
 * Dialog in which the user picks a lookup's linked columns and imports their current database
 * values. It passes itself to ImportLookupValuesService as the view, and it exposes
 * IsClosingEnabled, AnythingChanged and the user control publicly so that view can be read and set
 * from outside. SetParameters must be called first: it gives the lookup to the service and the
 * user control and sets the button state. The Import button is enabled only while at least one
 * column is selected. After each import, the user control is reloaded if AnythingChanged is true.
 */
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.Lookups;
using Brivitro.CustomControls;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// Dialog that imports the current values of a lookup's linked columns from their databases:
    /// the user picks the columns and imports; AnythingChanged tells the caller whether values were
    /// stored.
    /// </summary>
    public class ImportLookupValuesForm : BaseXtraForm, IViewForLookupValuesRefresh
    {
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        private readonly ImportLookupValuesService<ImportLookupValuesForm> importLookupValuesService;

        private readonly ImportLookupValuesUserControl importLookupValuesUserControl = new ImportLookupValuesUserControl { Dock = DockStyle.Fill };
        /// <summary>
        /// The right-to-left flow puts the first-added Close button at the right edge and Import to
        /// its left.
        /// </summary>
        private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        private readonly SimpleButton closeSimpleButton = new SimpleButton { Name = "closeSimpleButton", Text = "Close", Width = 90 };
        private readonly SimpleButton importSimpleButton = new SimpleButton { Name = "importSimpleButton", Text = "Import values", Width = 110 };

        public ImportLookupValuesForm(IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
            // The service is given this form as its view.
            importLookupValuesService = new ImportLookupValuesService<ImportLookupValuesForm>(this);

            Size = new System.Drawing.Size(760, 480);
            MinimizeBox = false;
            ShowInTaskbar = false;
            buttonsPanel.Controls.Add(closeSimpleButton);
            buttonsPanel.Controls.Add(importSimpleButton);
            Controls.Add(importLookupValuesUserControl);
            Controls.Add(buttonsPanel);

            // Each change in the column selection re-evaluates the Import button.
            importLookupValuesUserControl.ColumnsSelectionChanged += SetButtonState;
            importSimpleButton.Click += ImportSimpleButton_Click;
            closeSimpleButton.Click += (s, e) => Close();
            FormClosing += (s, e) =>
            {
                // While values are being imported the dialog stays open; Cancel on the progress
                // form stops the import.
                if (!IsClosingEnabled)
                {
                    e.Cancel = true;
                }
            };
        }

        /// <summary>
        /// Starts true, so the dialog closes normally until something sets it to false.
        /// </summary>
        public bool IsClosingEnabled { get; set; } = true;
        /// <summary>
        /// Starts false; it is read after each import to decide whether to reload.
        /// </summary>
        public bool AnythingChanged { get; set; }
        public ImportLookupValuesUserControl ImportLookupValuesUserControl => importLookupValuesUserControl;

        public void SetParameters(int lookupId, string lookupName, int? focusedColumnId)
        {
            Text = "Import values to the '" + lookupName + "' Lookup";
            // The lookup is set on the service before the user control loads its columns.
            importLookupValuesService.SetLookup(lookupId);
            importLookupValuesUserControl.SetParameters(lookupId, dataProfilingManagerService, focusedColumnId);
            // Called last so that the button matches the selection the control holds after
            // loading.
            SetButtonState();
        }

        private void ImportSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The call is synchronous here; the desktop handler is built over this form.
                importLookupValuesService.ImportValues(new DefaultDesktopHandler(this), dataProfilingService, dataProfilingManagerService);
                // AnythingChanged is not cleared here, so once it is set it stays true for the
                // caller, and later clicks also reload the data.
                if (AnythingChanged)
                {
                    importLookupValuesUserControl.RefreshData();
                }
                SetButtonState();
            }
            catch (Exception ex)
            {
                // On an exception the handler reports it, and the button state is not recomputed.
                GeneralExceptionHandling.Handle(ex, this);
            }
        }

        private void SetButtonState()
        {
            // Enabled only when one or more columns are selected.
            importSimpleButton.Enabled = importLookupValuesUserControl.SelectedColumns.Count > 0;
        }
    }
}
