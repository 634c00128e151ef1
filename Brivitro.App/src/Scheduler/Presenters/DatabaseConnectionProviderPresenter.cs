/*
 * Backs the scheduler's database connection dialog. SetParameters builds a grid model for the
 * chosen database type and passes it to the view with the database id, title, optional row and
 * import-options flag. The view holds the edited connection row and the flags for local and agent
 * tests; the presenter only reads them back. Agent tests go through the injected tester when the
 * view raises TestConnectionOnAgent, which BindEvents hooks up.
 */
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Presenters;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Services;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Presenters
{
    public class DatabaseConnectionProviderPresenter : BasePresenter<IDatabaseConnectionProviderView>,
        IDatabaseConnectionProviderPresenter
    {
        private readonly ISchedulerConnectionTester schedulerConnectionTester;
        public DatabaseConnectionProviderPresenter(IDatabaseConnectionProviderView view, ISchedulerConnectionTester schedulerConnectionTester)
        {
            BindView(view);
            this.schedulerConnectionTester = schedulerConnectionTester;
        }

        public bool ConnectionTestedLocally => View.ConnectionTestedLocally;

        public bool ConnectionTestedOnAgent => View.ConnectionTestedOnAgent;

        public void SetParameters(int databaseId, string databaseTitle, SharedDatabaseTypeEnum.DatabaseType? databaseTypeOriginal,
            IDatabaseRow databaseRow = null, bool showImportOptions = false)
        {
            // A null type counts as having no connector, and the licence check is skipped for it.
            var connectorAvailable = databaseTypeOriginal != null && Licences.Connectors.HasDatabaseTypeConnector(databaseTypeOriginal.Value);
            IDatabaseSupport support = DatabaseSupportFactory.GetDatabaseSupport(databaseTypeOriginal);
            // With no connector, the type's image is greyed out with
            // ToolStripRenderer.CreateDisabledImage and a non-empty upgrade label is passed; with
            // a connector, the label is an empty string.
            var model = new DBMSGridModel(SharedDatabaseTypeEnum.TypeToString(databaseTypeOriginal), support.GetFriendlyDisplayNameForImport(), connectorAvailable ? support.TypeImage : ToolStripRenderer.CreateDisabledImage(support.TypeImage), connectorAvailable ? string.Empty : "<href=https://account.vendor.example?utm_source=App&utm_medium=App>(upgrade to connect)</href>", DatabaseSupportFactory.GetDatabaseSupport(databaseTypeOriginal)?.ImportFolders);
            View.SetParameters(databaseId, databaseTitle, databaseTypeOriginal, model, databaseRow, showImportOptions);
        }

        public IDatabaseRow GetDatabaseRow()
        {
            return View.CurrentDatabaseRow;
        }


        protected override void BindEvents()
        {
            // The handler is a method group, so it reads the tester field only when the event
            // fires, not when the handler is attached.
            View.TestConnectionOnAgent += TestConnectionOnAgentAsync;
        }

        /// <summary>
        /// Passes the row and cancellation token through unchanged and returns the tester's Result
        /// as it is.
        /// </summary>
        public async Task<Result> TestConnectionOnAgentAsync(DatabaseRow databaseRow, CancellationToken cancellationToken)
        {
            return await schedulerConnectionTester.TestConnectionAsync(databaseRow, cancellationToken);
        }
    }
}
