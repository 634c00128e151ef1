/*
 * Lets a user edit one DatabaseRow in a property grid and try it out before confirming.
 * SetParameters must run first: it picks the row, resets the test flags and binds the grid; until
 * then both test buttons do nothing. The local test calls the row's own TryConnectionAsync, while
 * the agent test goes through the TestConnectionOnAgent handler. Each test records its success in
 * its own flag and writes the outcome below the grid, and OK publishes the edited row in
 * CurrentDatabaseRow.
 */
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Core.Tools.Exceptions;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Forms
{
    /// <summary>
    /// Dialog that edits the connection of a data source for a scheduled job: the connection's
    /// settings, a test from this computer and a test on the agent.
    /// </summary>
    public class DatabaseConnectionProviderView : Form, IDatabaseConnectionProviderView
    {
        private readonly PropertyGrid connectionPropertyGrid;
        private readonly Label typeLabel;
        private readonly Label resultLabel;
        private readonly Button testLocallyButton;
        private readonly Button testOnAgentButton;
        private readonly Button okButton;
        private readonly Button cancelButton;
        /// <summary>
        /// The instance the property grid edits in place; null until SetParameters.
        /// </summary>
        private DatabaseRow editedDatabaseRow;

        public event Func<DatabaseRow, CancellationToken, Task<Result>> TestConnectionOnAgent;

        /// <summary>The edited connection once the dialog was confirmed; null when cancelled.</summary>
        public DatabaseRow CurrentDatabaseRow { get; private set; }

        /// <summary>
        /// True only while the last local test that returned a result succeeded. An exception
        /// leaves it unchanged, and SetParameters resets it.
        /// </summary>
        public bool ConnectionTestedLocally { get; private set; }

        public bool ConnectionTestedOnAgent { get; private set; }

        public DatabaseConnectionProviderView()
        {
            Text = "Data source connection";
            Width = 560;
            Height = 520;
            StartPosition = FormStartPosition.CenterParent;

            typeLabel = new Label { Dock = DockStyle.Top, Height = 24, Name = "typeLabel" };
            connectionPropertyGrid = new PropertyGrid { Dock = DockStyle.Fill, Name = "connectionPropertyGrid" };
            resultLabel = new Label { Dock = DockStyle.Bottom, Height = 40, Name = "resultLabel" };
            testLocallyButton = new Button { Text = "Test connection", Width = 120, Name = "testLocallyButton" };
            testOnAgentButton = new Button { Text = "Test on agent", Width = 120, Name = "testOnAgentButton" };
            okButton = new Button { Text = "OK", Width = 90, Name = "okButton" };
            // This button carries DialogResult.Cancel, so clicking it closes the modal dialog
            // without running the OK handler and CurrentDatabaseRow stays null.
            cancelButton = new Button { Text = "Cancel", Width = 90, Name = "cancelButton", DialogResult = DialogResult.Cancel };
            // A right-to-left flow puts the first added control on the right, so the buttons read
            // Test connection, Test on agent, OK, Cancel from left to right.
            var buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Name = "buttonsPanel" };
            buttonsPanel.Controls.AddRange(new Control[] { cancelButton, okButton, testOnAgentButton, testLocallyButton });

            // Docking is laid out from the last added control, so the buttons panel takes the very
            // bottom, the result label sits above it, and the type label goes on top. The Fill
            // grid, added first, gets only the space that remains.
            Controls.Add(connectionPropertyGrid);
            Controls.Add(typeLabel);
            Controls.Add(resultLabel);
            Controls.Add(buttonsPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            testLocallyButton.Click += async (s, e) => await TestLocallyAsync();
            testOnAgentButton.Click += async (s, e) => await TestOnAgentAsync();
            okButton.Click += (s, e) =>
            {
                // Publishes the same object the grid edited, not a copy of it.
                CurrentDatabaseRow = editedDatabaseRow;
                DialogResult = DialogResult.OK;
                Close();
            };
        }

        /// <summary>
        /// Starts from the given connection when there is one, otherwise from an empty connection
        /// of the data source's type; the data source's id and title are kept.
        /// </summary>
        public void SetParameters(int databaseId, string databaseTitle, SharedDatabaseTypeEnum.DatabaseType? databaseTypeOriginal, DBMSGridModel gridModel, IDatabaseRow databaseRow = null, bool showImportOptions = false)
        {
            // An IDatabaseRow that is not a DatabaseRow makes the cast null, so an empty row of
            // the given type is used and the passed data is not shown.
            editedDatabaseRow = databaseRow as DatabaseRow ?? new DatabaseRow(databaseTypeOriginal);
            // Id and title are overwritten on both paths, so the grid always shows the data
            // source's own values.
            editedDatabaseRow.Id = databaseId;
            editedDatabaseRow.Title = databaseTitle;
            // Clearing the result and both flags lets one dialog instance be reused without
            // reporting an earlier run.
            CurrentDatabaseRow = null;
            ConnectionTestedLocally = false;
            ConnectionTestedOnAgent = false;
            typeLabel.Text = $"{databaseTitle} ({SharedDatabaseTypeEnum.TypeToString(databaseTypeOriginal)})";
            connectionPropertyGrid.SelectedObject = editedDatabaseRow;
            // The flag only changes sorting; categories are shown when it is true.
            connectionPropertyGrid.PropertySort = showImportOptions ? PropertySort.CategorizedAlphabetical : PropertySort.Alphabetical;
            resultLabel.Text = string.Empty;
        }

        private async Task TestLocallyAsync()
        {
            if (editedDatabaseRow == null)
            {
                return;
            }
            // OK is disabled along with the test buttons, so the dialog cannot be confirmed
            // mid-test; Cancel stays available.
            SetButtonsEnabled(false);
            try
            {
                // No token is offered, so the dialog itself cannot stop the test.
                var result = await editedDatabaseRow.TryConnectionAsync(new NoHandlingHandler(), CancellationToken.None);
                ConnectionTestedLocally = result.IsSuccess;
                resultLabel.Text = result.IsSuccess ? "Connection succeeded." : result.Message;
            }
            catch (Exception ex)
            {
                resultLabel.Text = ex.Message;
            }
            finally
            {
                SetButtonsEnabled(true);
            }
        }

        private async Task TestOnAgentAsync()
        {
            // Without a subscriber the button does nothing and no flag changes.
            if (editedDatabaseRow == null || TestConnectionOnAgent == null)
            {
                return;
            }
            SetButtonsEnabled(false);
            try
            {
                // With several subscribers, invoking the delegate returns only the last handler's
                // task.
                var result = await TestConnectionOnAgent(editedDatabaseRow, CancellationToken.None);
                ConnectionTestedOnAgent = result.IsSuccess;
                // On failure each error message is placed on its own line.
                resultLabel.Text = result.IsSuccess
                    ? "Connection on the agent succeeded."
                    : string.Join(Environment.NewLine, result.Errors.Select(x => x.Message));
            }
            catch (Exception ex)
            {
                resultLabel.Text = ex.Message;
            }
            finally
            {
                // Runs even when the test throws, so the buttons do not stay disabled.
                SetButtonsEnabled(true);
            }
        }

        private void SetButtonsEnabled(bool enabled)
        {
            testLocallyButton.Enabled = enabled;
            testOnAgentButton.Enabled = enabled;
            okButton.Enabled = enabled;
        }
    }
}
