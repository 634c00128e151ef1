/*
 * Imports values into a lookup from the columns a user picked on a view, behind a cancellable
 * progress form, and then reports how it went. An instance is bound to one view and to a lookup
 * id, which comes from the constructor or from SetLookup. ImportValues reads the selected columns
 * from the view's import control and passes them to LookupsHelper with a new cancellation source.
 * It then refreshes the control and shows a message chosen by the result. Cancel signals that
 * source while an import is running.
 */
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.CustomControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Lookups;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// T must be a Control, which supplies Enabled and FindForm, and must also expose the import
    /// user control and the closing and changed flags.
    /// </summary>
    public class ImportLookupValuesService<T> where T : Control, IViewForLookupValuesRefresh
    {
        private int lookupId;
        /// <summary>
        /// A new source is created on each import and it stays null until the first one, so Cancel
        /// uses a null-conditional call.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private readonly T view;

        public ImportLookupValuesService(T view, int lookupId)
        {
            this.view = view;
            this.lookupId = lookupId;
        }

        /// <summary>
        /// This leaves lookupId at 0, so ImportValues returns at once until SetLookup supplies a
        /// positive id.
        /// </summary>
        public ImportLookupValuesService(T view)
        {
            this.view = view;
        }

        public void SetLookup(int lookupId)
        {
            this.lookupId = lookupId;
        }

        public void Cancel()
        {
            cancellationTokenSource?.Cancel();
        }

        public ActionResultEnum.ActionResult ImportValues(IExceptionHandler exceptionHandler,
            IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            // Pending edits are committed first, so SelectedColumns reflects what the user last
            // entered.
            view.ImportLookupValuesUserControl.PostEditor();

            ActionResultEnum.ActionResult actionResult = ActionResultEnum.ActionResult.OperationCompletedNotSuccessfully;

            // A zero or negative id returns OperationCompletedNotSuccessfully without touching the
            // view and skips the refresh and messages below.
            if (lookupId <= 0)
                return actionResult;

            try
            {
                // The finally block restores both flags whatever the outcome.
                view.Enabled = false;
                view.IsClosingEnabled = false;

                LookupObject lookup = StaticData.UnitOfWork.Lookups.GetLookupById(lookupId);

                cancellationTokenSource = new CancellationTokenSource();
                ProgressWaitFormSettings progressWaitFormSettings = new ProgressWaitFormSettings()
                {
                    FormTitle = "Importing Lookup values...",
                    ButtonText = "Cancel",
                    CancellationTokenSource = cancellationTokenSource
                };

                var linkedColumns = view.ImportLookupValuesUserControl.SelectedColumns;
                bool anythingChanged;
                bool result = LookupsHelper.AddColumnsLinksWithCurrentValues(lookup, linkedColumns, cancellationTokenSource, progressWaitFormSettings, view.FindForm(), exceptionHandler, dataProfilingService, dataProfilingManagerService, out anythingChanged, true);

                // The OR keeps a true flag from an earlier import even when this import changed
                // nothing.
                view.AnythingChanged = view.AnythingChanged || anythingChanged;

                actionResult = result ? ActionResultEnum.ActionResult.OperationCompletedSuccessfully : ActionResultEnum.ActionResult.OperationCompletedNotSuccessfully;
            }
            catch (Exception ex)
            {
                // A cancellation becomes the Cancel result instead of an error dialog.
                if (ex.IsOperationCanceled())
                    actionResult = ActionResultEnum.ActionResult.Cancel;
                else
                {
                    // The wait form is closed and the view re-enabled before the error dialog
                    // appears. The finally block then repeats both steps.
                    ProgressWaitFormInvoker.CloseProgressWaitForm();
                    view.Enabled = true;
                    GeneralExceptionHandling.Handle(ex, "Error while importing Lookup values from linked columns:", view.FindForm());
                }
            }
            finally
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                view.Enabled = true;
                view.IsClosingEnabled = true;
            }

            // A non-cancel exception leaves actionResult at OperationCompletedNotSuccessfully.
            // After the error dialog, the count is refreshed and AfterSavingWithErrors still runs.
            view.ImportLookupValuesUserControl.RefreshLookupValuesCount();
            
            if (actionResult == ActionResultEnum.ActionResult.OperationCompletedSuccessfully)
            {
                GeneralMessageBoxesHandling.Show("Lookup values imported successfully", "Importing successful", MessageBoxButtons.OK, MessageBoxIcon.Information, owner: view.FindForm());
            }
            else if (actionResult == ActionResultEnum.ActionResult.OperationCompletedNotSuccessfully)
            {
                view.ImportLookupValuesUserControl.AfterSavingWithErrors();
            }
            else if (actionResult == ActionResultEnum.ActionResult.Cancel)
            {
                GeneralMessageBoxesHandling.Show("Importing canceled successfully.", "Importing canceled", MessageBoxButtons.OK, MessageBoxIcon.Information, owner: view.FindForm());
                // After a cancel, the control reloads its data.
                view.ImportLookupValuesUserControl.RefreshData();
            }
            
            return actionResult;
        }
    }
}
