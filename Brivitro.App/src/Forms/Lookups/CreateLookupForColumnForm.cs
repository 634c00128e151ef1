/*
 * Builds a fixed dialog in which three read-only boxes show the column's database, table and
 * column, and one editable box takes the new lookup's name. The overridden properties give the
 * base form this dialog's controls, validation and message texts. The two Perform methods are the
 * two actions this dialog supplies to the base form. Without values, one service call creates the
 * lookup and links the column. With values, the column's current values are first read under a
 * cancellable progress form, then converted and passed to a combined create, link and add call.
 * Both paths set NewLookupId and NewLookupName and rethrow any exception the service returns in
 * its result.
 */
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Lookups;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Workflows.Controllers;
using Brivitro.CustomControls;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Brivitro.App.LoginFormTools.Tools.Enums.ActionResultEnum;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// Dialog that creates a lookup for a column, in the column's database, and links the column
    /// to it, optionally with the column's current values as the lookup's first values. After OK
    /// the new lookup's id is in NewLookupId.
    /// </summary>
    public class CreateLookupForColumnForm : ColumnLookupLinkingBaseForm
    {
        /// <summary>
        /// Services used by the two action methods; lookupsService is built in the constructor
        /// rather than passed in.
        /// </summary>
        private readonly IWorkflowsDataController workflowsDataController;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        private readonly ILookupsService lookupsService;

        private readonly TextEdit databaseTextEdit;
        private readonly TextEdit tableTextEdit;
        private readonly TextEdit columnTextEdit;
        private readonly TextEdit lookupTextEdit;
        private readonly CheckEdit withCurrentValuesCheckEdit;
        private readonly SimpleButton createSimpleButton;
        private readonly SimpleButton cancelSimpleButton;

        public CreateLookupForColumnForm(IWorkflowsDataController workflowsDataController, IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService)
            : base(dataProfilingService, dataProfilingManagerService)
        {
            this.workflowsDataController = workflowsDataController;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
            // The lookups service is created over StaticData.UnitOfWork with the same profiling
            // services that were passed to the base form.
            lookupsService = new LookupsService(StaticData.UnitOfWork, dataProfilingService, dataProfilingManagerService);

            Text = "Create Lookup for column";
            Size = new Size(520, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            // Labels sit at y = 16 + i * 32, that is 16, 48, 80 and 112, four pixels below the
            // boxes at 12, 44, 76 and 108, so each label lines up with its box's text.
            var labels = new[] { "Database:", "Table:", "Column:", "Lookup name:" };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new LabelControl { Text = labels[i], Location = new Point(12, 16 + i * 32) });
            }
            // Database, table and column are read-only context; the lookup name is the only value
            // the user types.
            databaseTextEdit = new TextEdit { Name = "databaseTextEdit", Location = new Point(100, 12), Width = 390, ReadOnly = true };
            tableTextEdit = new TextEdit { Name = "tableTextEdit", Location = new Point(100, 44), Width = 390, ReadOnly = true };
            columnTextEdit = new TextEdit { Name = "columnTextEdit", Location = new Point(100, 76), Width = 390, ReadOnly = true };
            lookupTextEdit = new TextEdit { Name = "lookupTextEdit", Location = new Point(100, 108), Width = 390 };
            withCurrentValuesCheckEdit = new CheckEdit { Name = "withCurrentValuesCheckEdit", Text = "Add current values from the database", Location = new Point(100, 144), AutoSize = true };
            createSimpleButton = new SimpleButton { Name = "createSimpleButton", Text = "Create", Location = new Point(324, 220), Size = new Size(80, 26) };
            cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(410, 220), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { databaseTextEdit, tableTextEdit, columnTextEdit, lookupTextEdit, withCurrentValuesCheckEdit, createSimpleButton, cancelSimpleButton });

            lookupTextEdit.TextChanged += (s, e) =>
            {
                // While the base form's isInitializing flag is set, text changes skip the button
                // update; otherwise every edit re-checks whether Create may be enabled.
                if (!isInitializing)
                {
                    SetButtonsEnability();
                }
            };
        }

        /// <summary>
        /// Id of the lookup created; null until it is.
        /// </summary>
        public int? NewLookupId { get; private set; }

        /// <summary>
        /// Name of the lookup created; null until it is.
        /// </summary>
        public string NewLookupName { get; private set; }

        /// <summary>
        /// These overrides hand the base form this dialog's own controls.
        /// </summary>
        protected override SimpleButton ActionButton => createSimpleButton;
        protected override SimpleButton CancelButton => cancelSimpleButton;
        protected override CheckEdit WithCurrentValuesCheckEdit => withCurrentValuesCheckEdit;
        protected override TextEdit DatabaseTextEdit => databaseTextEdit;
        protected override TextEdit TableTextEdit => tableTextEdit;
        protected override TextEdit ColumnTextEdit => columnTextEdit;
        protected override TextEdit LookupTextEdit => lookupTextEdit;

        /// <summary>
        /// Message and title texts given to the base form for the error, success and failure
        /// outcomes.
        /// </summary>
        protected override string ErrorMessage => "Error while creating the Lookup.";
        protected override string SuccessMessage => "The Lookup has been created and the column linked to it.";
        protected override string SuccessTitle => "Lookup created";
        protected override string FailMessage => "The Lookup could not be created.";
        protected override string FailTitle => "Creating Lookup failed";

        /// <summary>
        /// Trimmed name: a name of only spaces becomes "" and so counts as empty in both checks
        /// below; the result is null only when Text is null.
        /// </summary>
        private string LookupName => lookupTextEdit.Text?.Trim();

        protected override void SetButtonsEnability()
        {
            // Create is enabled only for a non-empty trimmed name, e.g. "  " leaves it disabled.
            createSimpleButton.Enabled = !string.IsNullOrEmpty(LookupName);
        }

        protected override bool ValidateEnteredData()
        {
            if (string.IsNullOrEmpty(LookupName))
            {
                // Marks the name box with an error and fails validation, so neither action runs.
                errorProvider.SetError(lookupTextEdit, "Enter the Lookup's name.");
                return false;
            }

            // Setting an empty string clears any error icon left from an earlier failed
            // validation.
            errorProvider.SetError(lookupTextEdit, string.Empty);
            return true;
        }

        /// <summary>
        /// Default workflow status for lookups, or 0 when there is none; it is re-queried each time
        /// an action reads it.
        /// </summary>
        private int WorkflowStatusId => workflowsDataController.GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType.Lookup)?.WorkflowStatusId ?? 0;

        protected override async Task<ActionResult> PerformActionWithNoValuesAsync()
        {
            // CancellationToken.None: this path has no progress form, so it cannot be cancelled.
            var result = await lookupsService.CreateLookupAndLinkColumnsAsync(LookupName, columnDatabaseId, WorkflowStatusId, columnId, CancellationToken.None);
            if (result.Exception != null)
            {
                // The service reports failures in its result instead of throwing; rethrowing turns
                // that into an exception for the caller instead of a plain unsuccessful result.
                throw result.Exception;
            }

            // A null id means no lookup was created: the name stays null and the result is
            // NotSuccessfully. E.g. Result 42 gives NewLookupId 42, the trimmed name, and success.
            NewLookupId = result.Result;
            NewLookupName = NewLookupId.HasValue ? LookupName : null;
            return NewLookupId.HasValue ? ActionResult.OperationCompletedSuccessfully : ActionResult.OperationCompletedNotSuccessfully;
        }

        protected override async Task<ActionResult> PerformActionWithCurrentValuesAsync()
        {
            // One token source serves the progress form's Cancel button, the value reader and the
            // create call; it is disposed only after the finally block has closed the progress
            // form.
            using var cancellationTokenSource = new CancellationTokenSource();
            ProgressWaitFormInvoker.ShowMarqueeProgressWaitForm(this, new ProgressWaitFormSettings
            {
                FormTitle = "Creating Lookup...",
                ProgressLabel = "Reading the column's values, please wait...",
                ButtonText = "Cancel",
                CancellationTokenSource = cancellationTokenSource
            });

            // The finally block closes the progress form on every exit: values that could not be
            // read, an exception, or success.
            try
            {
                var values = await LookupsHelper.LoadValuesFromDatabaseAsync(columnId, table, columnDatabaseId, databaseType, this, cancellationTokenSource,
                    new DefaultDesktopHandler(this), dataProfilingService, dataProfilingManagerService);
                if (values == null)
                {
                    // additionalErrorInfo is a base-form field that carries the reason. No lookup
                    // is created, and NewLookupId is left unchanged.
                    additionalErrorInfo = "The column's values could not be read from its database.";
                    return ActionResult.OperationCompletedNotSuccessfully;
                }

                // The raw values are converted into lookup values for this column. The same token
                // is passed, so Cancel also reaches the creation step.
                var result = await lookupsService.CreateLookupLinkColumnsAndAddValuesAsync(LookupName, columnDatabaseId, WorkflowStatusId, columnId,
                    LookupsHelper.ConvertToLookupValues(columnId, values), cancellationTokenSource.Token);
                // The id is stored before the exception check, so a lookup that was created before
                // a later failure is still reported through NewLookupId even when the exception is
                // thrown.
                NewLookupId = result.NewLookupId;
                NewLookupName = NewLookupId.HasValue ? LookupName : null;
                if (result.Exception != null)
                {
                    throw result.Exception;
                }
                // The service's own ActionResult is returned, not one derived from whether an id
                // exists.
                return result.ActionResult;
            }
            finally
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
            }
        }
    }
}
