/*
 * Hosts the Steward Hub: a navigation tree fills the window, and a generator builds its categories
 * and options from controllers and services resolved from the container. The constructor only
 * wires these parts together. Data loading runs in the Load event through LoadHubAsync, which
 * reloads the custom fields, sets the generated tree and then opens the home page. One
 * cancellation source lives as long as the form, its token is passed to the load, and it is
 * cancelled when the form closes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.Navigation;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using Brivitro.CustomControls;

namespace Brivitro.App.StewardHub.Forms
{
    /// <summary>
    /// The Steward Hub window: its navigation tree (the categories and options the tree generator
    /// builds, with the custom fields read first) and the view of the focused option, opened on
    /// the home page.
    /// </summary>
    public class StewardHubForm : BaseXtraForm
    {
        private readonly NavigationTreeUserControl navigationTreeUserControl = new NavigationTreeUserControl { Dock = DockStyle.Fill };
        private readonly StewardHubNavigationController stewardHubNavigationController;
        private readonly CustomFieldsController customFieldsController;
        private readonly StewardHubTreeDataSourceGenerator treeDataSourceGenerator;
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        /// <param name="scope">Where the hub's services are resolved from.</param>
        public StewardHubForm(IMetadataEditorUserControl metadataEditorUserControl, IComponentContext scope)
        {
            Text = "Steward Hub";
            Size = new System.Drawing.Size(1100, 700);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(navigationTreeUserControl);

            // One unit of work is shared by the custom fields controller and the tree generator.
            var unitOfWork = scope.Resolve<IUnitOfWork>();
            stewardHubNavigationController = new StewardHubNavigationController(navigationTreeUserControl);
            customFieldsController = new CustomFieldsController(unitOfWork);
            // New synchronization and cancellation controllers are created for each window, and
            // only the tree generator receives them.
            treeDataSourceGenerator = new StewardHubTreeDataSourceGenerator(stewardHubNavigationController, unitOfWork, metadataEditorUserControl,
                scope.Resolve<INavigationController>(), scope.Resolve<INavigationDataLayerController>(), scope.Resolve<IWorkflowsDataController>(),
                scope.Resolve<IStewardHubService>(), scope.Resolve<IMenuProgressController>(), scope.Resolve<IObjectsAddingManager>(),
                new SynchronizationController(), new CancellationController(), customFieldsController, scope.Resolve<IConcurrentUnitOfWorkFactory>(),
                scope.Resolve<IHistoryInserterService>(), scope.Resolve<IDataProfilingService>(), scope.Resolve<IDataProfilingManagerService>());

            // The async Load handler must catch everything itself. A cancellation caused by
            // closing the form during loading is ignored, and other errors are shown with this
            // form as owner.
            Load += async (s, e) =>
            {
                try
                {
                    await LoadHubAsync(cancellationTokenSource.Token);
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, "Error while opening the Steward Hub", this);
                }
            };
            FormClosed += (s, e) => cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Reads the custom fields (one category each), builds the tree and opens its home page.
        /// </summary>
        public async Task LoadHubAsync(CancellationToken cancellationToken)
        {
            // Custom fields must be read before Generate, because the tree has one category per
            // custom field.
            await customFieldsController.ReloadDataAsync(cancellationToken);
            navigationTreeUserControl.SetDataSource(treeDataSourceGenerator.Generate());
            await stewardHubNavigationController.OpenHomeAsync();
        }
    }
}
