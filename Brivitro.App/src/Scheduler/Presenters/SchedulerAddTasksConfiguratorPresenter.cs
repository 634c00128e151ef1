/*
 * Drives the grid of rows shown when adding scheduler tasks: it fills in a connection for each row
 * that lacks one, lets the user edit a row's connection or test it locally or through the agent,
 * and checks the rows before moving on. SetParametersAsync has to run first, because it stores the
 * row list that ValidateConfigurations and HasDataQualityTask read. The view raises events that
 * BindEvents wires to the handlers. Each handler reads the focused or selected rows from the view,
 * writes the result into that row's ConnectionTestInfo, and asks the view to refresh. Bulk work
 * reports progress through ProgressWaitFormInvoker, one step per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Controls;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Models;
using Brivitro.App.Scheduler.Services;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Helpers.Extensions;
using Brivitro.CustomControls;
using Brivitro.CustomMessageBox;
using Brivitro.Model.Data.PersonalSettings;
using Brivitro.Scheduler.Enums;

namespace Brivitro.App.Scheduler.Presenters
{
    public sealed class SchedulerAddTasksConfiguratorPresenter : BasePresenter<ISchedulerAddTasksConfiguratorView>, ISchedulerAddTasksConfiguratorPresenter
    {
        private readonly IGeneralMessageBoxesService generalMessageBoxesService;        
        private readonly IPresenterProvider presenterProvider;
        private readonly ISchedulerConnectionTester schedulerConnectionTester;        
        private readonly IUnitOfWork unitOfWork;
        
        /// <summary>
        /// Holds the rows given to SetParametersAsync. The list is kept by reference, so
        /// connections and test results set here show up in the caller's row objects. It is null
        /// until SetParametersAsync runs.
        /// </summary>
        private List<SchedulerAddTasksRow> models;

        public SchedulerAddTasksConfiguratorPresenter(
            ISchedulerAddTasksConfiguratorView schedulerAddTasksConfiguratorView, 
            IPresenterProvider presenterProvider, 
            IUnitOfWork unitOfWork,
            ISchedulerConnectionTester schedulerConnectionTester,
            IGeneralMessageBoxesService generalMessageBoxesService
            ) 
        {
            this.presenterProvider = presenterProvider;
            this.unitOfWork = unitOfWork;
            this.schedulerConnectionTester = schedulerConnectionTester;
            this.generalMessageBoxesService = generalMessageBoxesService;
            BindView(schedulerAddTasksConfiguratorView);
        }

        /// <summary>
        /// The view is set up with every row first, so configured rows appear at once. Each row
        /// without a connection is then resolved. The stored personal settings for the current
        /// license and database id are tried first. If there are none, the database is fetched from
        /// the server. If the server also returns null, the row is skipped and stays unconfigured.
        /// </summary>
        public async Task SetParametersAsync(List<SchedulerAddTasksRow> addTasksRows, CancellationTokenSource cancellationTokenSource)
        {
            ArgumentNullException.ThrowIfNull(addTasksRows, nameof(addTasksRows));
            models = addTasksRows;
            View.Setup(models);

            // Only rows with no DatabaseRow are loaded, and rows that already have a connection
            // keep it. For example, with 5 rows of which 2 are configured, the progress form
            // counts 3 steps.
            List<SchedulerAddTasksRow> rowsWithoutDatabaseRow = models.Where(x => x.DatabaseRow == null).ToList();
            ProgressWaitFormInvoker.SwitchWaitFormToProgress(rowsWithoutDatabaseRow.Count);

            try
            {
                foreach (SchedulerAddTasksRow addTaskRow in rowsWithoutDatabaseRow)
                {
                    try
                    {
                        // A null token source means this loop cannot be cancelled. A cancellation
                        // request throws out of the loop, and the remaining rows stay unloaded.
                        cancellationTokenSource?.Token.ThrowIfCancellationRequested();

                        int databaseId = addTaskRow.SchedulerDatabaseModel.Id;
                        PersonalSettingsObject personalProfile = unitOfWork.UserConnections.GetPersonalSettings(StaticData.CurrentLicenseId, databaseId);
                        DatabaseRow databaseRow;
                        if (personalProfile != null)
                        {
                            // Records which source supplied the connection: true for the personal
                            // profile, false for the server.
                            addTaskRow.PersonalProfileLoaded = true;
                            databaseRow = new DatabaseRow(personalProfile);
                        }
                        else
                        {
                            addTaskRow.PersonalProfileLoaded = false;

                            var databaseFromServer = await unitOfWork.Database.GetDataByIdAsync(databaseId);
                            if (databaseFromServer == null)
                                continue;

                            databaseRow = new DatabaseRow(databaseFromServer);
                        }

                        // This flag always comes from the database support for the connection's
                        // type, whatever value the profile or server stored.
                        databaseRow.ForceFullReimport = DatabaseSupportFactory.GetDatabaseSupport(databaseRow.Type).ShouldForceFullReimport;

                        // The ??= operator only fills flags that are still unset, so stored values
                        // win. The defaults are lineage on, statistics on, reports usage off and
                        // SQL parsing on.
                        databaseRow.ImportAutomaticLineage ??= true;
                        databaseRow.ImportBasicStatistics ??= true;
                        databaseRow.ImportReportsUsage ??= false;
                        databaseRow.ParseSQL ??= true;

                        // The connection is attached only after the defaults are applied, so the
                        // row receives the completed DatabaseRow.
                        addTaskRow.SetConnection(databaseRow);
                    }
                    finally
                    {
                        ProgressWaitFormInvoker.StepProgressWaitForm();
                    }
                }
            }
            finally
            {
                // Runs in finally so the grid shows the rows loaded so far even if loading is
                // cancelled or a call throws.
                View.RefreshView();
            }
        }

        /// <summary>
        /// Returns false if any row's configuration is incomplete, and refreshes each such row so
        /// the view can redraw it. Only when every row is complete does it check the test results
        /// and ask the user to confirm if any row lacks a successful test. Answering anything but
        /// Yes returns false. This method needs models to be set by SetParametersAsync.
        /// </summary>
        public bool ValidateConfigurations()
        {
            var validationResult = true;
            foreach (var addTaskRow in models)
            {
                try
                {
                    // ValidationCompleted is cleared while the row is checked. The finally block
                    // sets it back to true even if the row refresh throws.
                    addTaskRow.ValidationCompleted = false;
                    if (!addTaskRow.ConfigurationCompleted)
                    {
                        validationResult = false;
                        View.RefreshRow(addTaskRow);
                    }
                }
                finally
                {
                    addTaskRow.ValidationCompleted = true;
                }
            }
            View.RefreshView();


            // A null ConnectionTestInfo makes the comparison null != SUCCESS, so that row also
            // counts as not tested.
            var connectionsNotTested = models.Any(addTaskRow => addTaskRow.ConnectionTestInfo?.TestResult != ConnectionTestResult.SUCCESS);

            if (validationResult && connectionsNotTested)
            {
                var dialogResult =
                    generalMessageBoxesService.ShowQuestion(
                        "Some connections have not been successfully tested.\r\nAre you sure you want to skip testing?\r\nIncorrect connections will cause tasks failure.",
                        "Connections not tested", MessageBoxButtons.YesNo, View);
                if (dialogResult.DialogResult != DialogResult.Yes)
                    return false;
            }
            return validationResult;
        }

        protected override void BindEvents()
        {
            View.EditFocusedRowConnection += EditFocusedRowConnection;
            View.TestFocusedRowConnectionLocally += TestFocusedRowConnectionLocallyAsync;
            View.TestFocusedRowConnectionOnAgent += TestFocusedRowConnectionOnAgentAsync;
            View.TestAllSelectedRowsConnectionLocally += TestAllSelectedRowsConnectionLocallyAsync;
            View.TestAllSelectedRowsConnectionOnAgent += TestAllSelectedRowsConnectionOnAgentAsync;
        }

        /// <summary>
        /// Tests every selected row through the scheduler connection tester, which is the agent
        /// path, and counts failures. A row without a connection counts as failed. Any exception is
        /// caught per row, and that includes the cancellation thrown at the top of the try block.
        /// So after a cancel the loop keeps going and marks each remaining row failed with the
        /// cancellation message.
        /// </summary>
        public async Task TestAllSelectedRowsConnectionOnAgentAsync(CancellationTokenSource cancellationTokenSource)
        {
            var selectedRows = View.GetSelectedRows();
            if (selectedRows.IsNullOrEmpty()) return;

            ProgressWaitFormInvoker.SwitchWaitFormToProgress(selectedRows.Count, "Sending request to the Agent...");
            var failedCounter = 0;

            foreach (var row in selectedRows)
            {
                try
                {
                    cancellationTokenSource.Token.ThrowIfCancellationRequested();

                    // Null entries are skipped without being counted as failures.
                    if (row == null) continue;

                    if (row.DatabaseRow == null)
                    {
                        failedCounter++;
                        row.ConnectionTestInfo.SetTestResultOnAgent(ConnectionTestResult.FAILED, "The focused row connection is not configured.");
                        continue;
                    }

                    var result = await schedulerConnectionTester.TestConnectionAsync(row.DatabaseRow, cancellationTokenSource.Token);

                    if (result.IsSuccess)
                    {
                        row.ConnectionTestInfo.SetTestResultOnAgent(ConnectionTestResult.SUCCESS);
                    }
                    else
                    {
                        failedCounter++;
                        // Only the first error's message is stored on the row.
                        row.ConnectionTestInfo.SetTestResultOnAgent(ConnectionTestResult.FAILED, result.Errors.First().Message);
                    }
                }
                catch (Exception e)
                {
                    failedCounter++;
                    row.ConnectionTestInfo.SetTestResultOnAgent(ConnectionTestResult.FAILED, e.Message);
                }
                finally
                {
                    ProgressWaitFormInvoker.StepProgressWaitForm("Sending request to the Agent...");
                }
            }

            // The grid is refreshed once after all rows are done. The local variant instead
            // refreshes after each row.
            View.RefreshView();
            
            generalMessageBoxesService.ShowCustom("Connection testing has been completed.\n" +
                                                  $"Successful: {selectedRows.Count - failedCounter}\n" +
                                                  $"Failed: {failedCounter}.",
                "Connection testing has been completed.",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                owner:View,
                parameters: failedCounter == 0 ? MessageBoxParameters.SuccessParameters(Resources.Resources.ok_32) : null);
        }
        
        /// <summary>
        /// Works like the agent variant but tries each row's connection from this machine with a
        /// NoHandlingHandler. Cancellation is caught per row in the same way.
        /// </summary>
        public async Task TestAllSelectedRowsConnectionLocallyAsync(CancellationTokenSource cancellationTokenSource)
        {
            var selectedRows = View.GetSelectedRows();
            if (selectedRows.IsNullOrEmpty()) return;

            ProgressWaitFormInvoker.SwitchWaitFormToProgress(selectedRows.Count);
            var failedCounter = 0;

            foreach (var row in selectedRows)
            {
                try
                {
                    cancellationTokenSource.Token.ThrowIfCancellationRequested();

                    if (row == null) continue;
                    
                    if (row.DatabaseRow == null)
                    {
                        failedCounter++;
                        row.ConnectionTestInfo.SetTestResultLocally(ConnectionTestResult.FAILED, "The focused row connection is not configured.");
                        continue;
                    }
                    
                    var result = await row.DatabaseRow.TryConnectionAsync(new NoHandlingHandler(), cancellationTokenSource.Token);

                    if (result.IsSuccess)
                    {
                        row.ConnectionTestInfo.SetTestResultLocally(ConnectionTestResult.SUCCESS);
                    }
                    else
                    {
                        failedCounter++;
                        row.ConnectionTestInfo.SetTestResultLocally(ConnectionTestResult.FAILED, result.Message);
                    }
                }
                catch (Exception e)
                {
                    failedCounter++;
                    row.ConnectionTestInfo.SetTestResultLocally(ConnectionTestResult.FAILED, e.Message);
                }
                finally
                {
                    // The finally block refreshes the grid after every row, so results appear as
                    // testing proceeds. It also closes the row's SSH connection whatever the
                    // outcome.
                    View.RefreshView();
                    row?.DatabaseRow?.CloseSSHConnection();
                    ProgressWaitFormInvoker.StepProgressWaitForm();
                }
            }

            generalMessageBoxesService.ShowCustom("Connection testing has been completed.\n" +
                                                  $"Successful: {selectedRows.Count - failedCounter}\n" +
                                                  $"Failed: {failedCounter}.",
                "Connection testing has been completed.",
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information,
                    owner:View,
                    parameters: failedCounter == 0 ? MessageBoxParameters.SuccessParameters(Resources.Resources.ok_32) : null);
        }

        /// <summary>
        /// Tests only the focused row through the agent. An unconfigured row is marked failed and
        /// the method returns before the try block. The row is refreshed only when the tester
        /// returns a result.
        /// </summary>
        public async Task TestFocusedRowConnectionOnAgentAsync(CancellationTokenSource cancellationTokenSource)
        {
            var focusedRow = View.FocusedRow;
            if (focusedRow == null) return;

            if (focusedRow.DatabaseRow == null)
            {
                focusedRow.ConnectionTestInfo.SetTestResultOnAgent(ConnectionTestResult.FAILED, "The focused row connection is not configured.");
                return;
            }

            try
            {
                var result = await schedulerConnectionTester.TestConnectionAsync(focusedRow.DatabaseRow, cancellationTokenSource.Token);

                if (result.IsSuccess)
                {
                    focusedRow.ConnectionTestInfo.SetTestResultOnAgent(ConnectionTestResult.SUCCESS);
                }
                else
                {
                    focusedRow.ConnectionTestInfo.SetTestResultOnAgent(ConnectionTestResult.FAILED, result.Errors.First().Message);
                }
                View.RefreshRow(focusedRow);
            }
            catch (Exception e)
            {
                focusedRow.ConnectionTestInfo.SetTestResultOnAgent(ConnectionTestResult.FAILED, e.Message);
            }
        }
        
        /// <summary>
        /// Tests the focused row from this machine. The finally block always refreshes the row and
        /// closes its SSH connection, even after an exception.
        /// </summary>
        public async Task TestFocusedRowConnectionLocallyAsync(CancellationTokenSource cancellationTokenSource)     
        {
            var focusedRow = View.FocusedRow;
            if (focusedRow == null) return;

            if (focusedRow.DatabaseRow == null)
            {
                focusedRow.ConnectionTestInfo.SetTestResultLocally(ConnectionTestResult.FAILED, "The focused row connection is not configured.");
                return;
            }

            try
            {
                var result = await focusedRow.DatabaseRow.TryConnectionAsync(new NoHandlingHandler(), cancellationTokenSource.Token);

                if (result.IsSuccess)
                {
                    focusedRow.ConnectionTestInfo.SetTestResultLocally(ConnectionTestResult.SUCCESS);
                }
                else
                {
                    // Falls back to the exception's message when the result carries no message
                    // text.
                    focusedRow.ConnectionTestInfo.SetTestResultLocally(ConnectionTestResult.FAILED, result.Message ?? result.Exception?.Message);
                }
            }
            catch (Exception e)
            {
                focusedRow.ConnectionTestInfo.SetTestResultLocally(ConnectionTestResult.FAILED, e.Message);
            }
            finally
            {
                View.RefreshRow(focusedRow);
                focusedRow.DatabaseRow?.CloseSSHConnection();
            }
        }

        /// <summary>
        /// Opens the connection editor, seeded with the row's database id, title, type, current
        /// connection, and whether the row contains an ImportConnector task. A null result from
        /// GetDatabaseRow leaves the row's connection and test state unchanged.
        /// </summary>
        public void EditFocusedRowConnection()
        {
            var focusedRow = View.FocusedRow;
            if (focusedRow == null) return;

            var presenter = presenterProvider.GetPresenter<IDatabaseConnectionProviderPresenter, IDatabaseConnectionProviderView>().Value;
            presenter.SetParameters(
                focusedRow.SchedulerDatabaseModel.Id,
                focusedRow.SchedulerDatabaseModel.Title,
                focusedRow.SchedulerDatabaseModel.DatabaseType,
                focusedRow.DatabaseRow,
                focusedRow.ContainsTask(JobType.ImportConnector)
                );
            presenter.ShowForm();
            var connection = presenter.GetDatabaseRow();
            // Any SSH connection left open by the editor is closed before the connection is stored
            // on the row.
            connection?.CloseSSHConnection();
            if (connection != null)
            {
                focusedRow.SetConnection(connection);
                focusedRow.ConnectionTestInfo.TestedLocally = presenter.ConnectionTestedLocally;
                focusedRow.ConnectionTestInfo.TestedOnAgent = presenter.ConnectionTestedOnAgent;
                // The result is set to SUCCESS only when the editor reports a test. Otherwise the
                // earlier TestResult is left unchanged.
                if (presenter.ConnectionTestedLocally || presenter.ConnectionTestedOnAgent)
                {
                    focusedRow.ConnectionTestInfo.TestResult = ConnectionTestResult.SUCCESS;
                }
            }

            View.RefreshRow(focusedRow);
        }

        /// <summary>
        /// Returns false when SetParametersAsync has not stored any rows yet. It returns true when
        /// any selected task of any row has type DataQuality.
        /// </summary>
        public bool HasDataQualityTask()
        {
            return models?.SelectMany(schedulerAddTaskRow => schedulerAddTaskRow.SelectedTasks)
                .Select(schedulerAddTaskValidatorTaskRow => schedulerAddTaskValidatorTaskRow.Type)
                .ToList()
                ?.Contains(JobType.DataQuality) is true;
        }
    }
}
