/*
 * Hosts the metadata editor control in the content panel and routes each ribbon click to it, to
 * the navigation and workflow controllers, to the scheduler presenter or to the login form. The
 * constructor stores the controllers, builds the ribbon through InitializeComponent and registers
 * the form in BrivitroDesktop.MainForm. SetParameters must then supply the start form, URL
 * protocol service and editor control before the form is shown, because MainForm_Shown, the click
 * handlers and the login methods rely on them. The Set methods read the licence held in StaticData
 * through HasFunctionality to enable, disable, show or hide buttons, and callers run them again
 * after a sign-in. Notices go into a de-duplicated list that is joined into a label above the
 * content, and the label is hidden whenever the list is empty.
 */
using AutoMapper;
using Brivitro.App.Forms.Tools;
using Brivitro.App.LoginFormTools;
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.NavigationControl;
using Brivitro.App.Scheduler.Forms;
using Brivitro.App.Scheduler.Presenters;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.URLProtocol;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.CustomControls;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.RecentProjectsLibrary;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    /// <summary>
    /// Main window: the ribbon with the add and module buttons, the path of the open object and
    /// the main metadata control. Which buttons are on follows the licence's functionalities.
    /// </summary>
    public partial class MainForm : BaseRibbonForm, IMainForm, IBreadCrumbsController
    {
        /// <summary>
        /// Parameterless delegate for the Add events; the subscriber alone decides how the new
        /// container is created.
        /// </summary>
        public delegate void AddContainer();

        private readonly INavigationController navigationController;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly INavigationHistoryController navigationHistoryController;
        private readonly IMenuWorkflowController menuWorkflowController;
        private readonly IPresenterProvider presenterProvider;
        private StartForm startForm;
        private IUrlProtocolService urlProtocolService;
        private IMetadataEditorUserControl mainControl;
        /// <summary>
        /// Notices shown in messageLabelControl, in the order they were added and without
        /// duplicates; AddMessage and ClearMessages are the only code that changes the list.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public MainForm(INavigationController navigationController, INavigationDataLayerController navigationDataLayerController,
            INavigationHistoryController navigationHistoryController, IMenuWorkflowController menuWorkflowController, IPresenterProvider presenterProvider)
        {
            this.navigationController = navigationController;
            this.navigationDataLayerController = navigationDataLayerController;
            this.navigationHistoryController = navigationHistoryController;
            this.menuWorkflowController = menuWorkflowController;
            this.presenterProvider = presenterProvider;
            // InitializeComponent runs before the form is published in BrivitroDesktop.MainForm,
            // so code that reaches the form through that reference finds the ribbon items already
            // built.
            InitializeComponent();
            BrivitroDesktop.MainForm = this;
        }

        /// <summary>
        /// Each event is raised by its Add button inside Handle, so an exception from a subscriber
        /// is reported rather than escaping the click; with no subscriber the click does nothing.
        /// </summary>
        public event AddContainer AddDataDomain;
        public event AddContainer AddBusinessDomain;
        public event AddContainer AddGlossary;
        public event AddContainer AddManualDatabase;
        public event AddContainer AddManualReporting;

        private static bool HasFunctionality(FunctionalityEnum.Functionality functionality)
        {
            // With no licence loaded, or with an invalid one, every functionality counts as
            // missing, so licence-driven buttons end up disabled or hidden.
            return StaticData.License?.IsValid == true && StaticData.License.HasFunctionality(functionality);
        }

        /// <summary>
        /// Must run before the form is shown: the Shown handler, the click handlers and the Set
        /// methods work through mainControl, and the login methods call startForm without a null
        /// check.
        /// </summary>
        public void SetParameters(StartForm startForm, IUrlProtocolService urlProtocolService, IMetadataEditorUserControl metadataEditorUserControl, IMapper mapper)
        {
            this.startForm = startForm;
            this.urlProtocolService = urlProtocolService;
            mainControl = metadataEditorUserControl;
            // Only an editor that really is a WinForms Control is docked into the content panel;
            // any other editor is still wired to the ribbon and set up, but adds nothing to the
            // layout.
            if (mainControl is Control control)
            {
                control.Dock = DockStyle.Fill;
                contentPanel.Controls.Add(control);
            }

            ribbonControl.SetParameters(navigationController, navigationDataLayerController, mainControl, urlProtocolService);
            // The form is passed twice, once as the main form and once as the breadcrumbs
            // controller, so the editor can call SetBreadCrumb back on it.
            mainControl.Setup(this, navigationHistoryController, this, mapper);
        }

        public void SetBreadCrumb(DBTreeNode dbTreeNode)
        {
            // Walks from the node up through ParentNode to the root and inserts each name at the
            // front, so the root comes first: a column under a table under a database reads
            // "Database > Table > Column". A null node leaves the label empty.
            List<string> names = new List<string>();
            for (DBTreeNode node = dbTreeNode; node != null; node = node.ParentNode)
            {
                names.Insert(0, node.TreeDisplayName);
            }

            breadCrumbLabelControl.Text = string.Join(" > ", names);
        }

        public void CloseAfterError()
        {
            // The shared flag is raised before Close so that other code reading StaticData can
            // tell this close follows an error; the FormClosing handler below still asks about
            // unsaved changes.
            StaticData.ClosingMainFormAfterErrorInProgress = true;
            Close();
        }

        /// <summary>
        /// Reads the repository's navigation anew (after a sign-in to another repository); with
        /// nothing to reopen the navigation goes to the home page.
        /// </summary>
        public void RefreshDataSource()
        {
            // All three remember flags are false, so the reloaded navigation keeps none of the
            // previously opened container, focused node or expanded nodes.
            navigationController.ReloadWholeNavigation(true, rememberOpenedContainerNode: false, rememberFocusedNode: false, rememberExpandedNodes: false);
        }

        public void RefreshView()
        {
            mainControl?.Refresh();
        }

        public void ResetOnboardings()
        {
            mainControl?.ResetOnboardings();
        }

        /// <summary>
        /// Opens the repository of a recent project through the login form; the window is
        /// refreshed after a successful sign-in.
        /// </summary>
        public async Task RunRecentProjectAsync(RecentProject project)
        {
            // Comparing with false lets a null editor through; only an explicit refusal to
            // continue past unsaved changes stops the switch of repository.
            if (mainControl?.ContinueAfterPossibleChanges() == false)
            {
                return;
            }

            // The login form is disposed when the block ends; AfterLoginFormAsync runs only when
            // the dialog returns OK, so a cancelled dialog leaves the current repository as it
            // was.
            using (LoginFormNew loginForm = startForm.GetLoginForm())
            {
                loginForm.OpenRecent(project);
                if (loginForm.ShowDialog(this) == DialogResult.OK)
                {
                    await startForm.AfterLoginFormAsync();
                }
            }
        }

        public void SaveVisibleControl()
        {
            mainControl?.SaveVisibleControl();
        }

        public void SetFunctionality()
        {
            // These three Add buttons are disabled, not hidden, when the licence lacks their
            // functionality; the Term menu follows the same Glossary check in
            // SetAddTermDropDownMenu.
            addGlossaryBarButtonItem.Enabled = HasFunctionality(FunctionalityEnum.Functionality.Glossary);
            addBusinessDomainBarButtonItem.Enabled = HasFunctionality(FunctionalityEnum.Functionality.BusinessDomains);
            addManualReportingBarButtonItem.Enabled = HasFunctionality(FunctionalityEnum.Functionality.ReportCatalog);
            mainControl?.SetBannerFunctionality();
        }

        public void SetRecentDropDownMenu()
        {
            // Clearing and re-adding leaves the Recent submenu holding only the Open repository
            // entry, whatever it held before.
            recentBarSubItem.ClearLinks();
            recentBarSubItem.ItemLinks.Add(openRecentBarButtonItem);
        }

        /// <summary>
        /// The Term menu lists the term types read from the repository, each adding a term of its type.
        /// </summary>
        public void SetAddTermDropDownMenu(bool loadTermTypes, bool forceReloadTermTypes)
        {
            // Term types are reloaded only when both flags are set; MainForm_Shown passes true and
            // false, which rebuilds the menu from the term types the editor already holds.
            if (loadTermTypes && forceReloadTermTypes)
            {
                mainControl?.ReloadTermTypes();
            }

            addTermBarSubItem.Enabled = HasFunctionality(FunctionalityEnum.Functionality.Glossary);
            if (loadTermTypes && mainControl != null)
            {
                addTermBarSubItem.ClearLinks();
                // Each generated item carries its term type in Tag; the click casts Tag back and
                // passes it to AddTerm inside Handle, so a Tag of any other type arrives as null.
                addTermBarSubItem.AddItems(mainControl.GlossarySupport.GetTermTypesBarButtonItems(ribbonControl.Manager,
                    (s, e) => Handle(() => mainControl.AddTerm(e.Item.Tag as Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermTypes)), true));
            }
        }

        public void SetSuggestedDescriptions()
        {
            bool available = HasFunctionality(FunctionalityEnum.Functionality.AIAutoDocumentation);
            // The button's visibility and the editor's ShowSuggestions follow the same
            // AIAutoDocumentation check, so the two never disagree after this call.
            suggestedDescriptionsBarButtonItem.Visibility = available ? BarItemVisibility.Always : BarItemVisibility.Never;
            if (mainControl != null)
            {
                mainControl.ShowSuggestions = available;
            }
        }

        public void SetCustomFieldsButtonEnableByLicense()
        {
            customFieldsBarButtonItem.Enabled = HasFunctionality(FunctionalityEnum.Functionality.CustomFields);
        }

        /// <summary>
        /// User management is for members of the repository's admins role.
        /// </summary>
        public void SetUserManagementButtonEnability()
        {
            string connectionString = StaticData.BrivitroConnectionDetails?.BrivitroConnectionString;
            // A missing or empty connection string disables the button without consulting the
            // licence helper.
            userManagementBarButtonItem.Enabled = !string.IsNullOrEmpty(connectionString)
                && StaticData.LicenseHelper.HasUserAdminsRole(connectionString);
        }

        public void SetWaitFormVisibility(bool visible)
        {
            mainControl?.SetWaitFormVisibility(visible);
        }

        public async Task ShowLoginFormAsync(LoginFormPageEnum.LoginFormPage loginFormPage)
        {
            using (LoginFormNew loginForm = startForm.GetLoginForm())
            {
                // Both licence pages open the licence change page and both creation pages open the
                // create page; SignIn and any page not listed fall through to signing in with a
                // different account.
                switch (loginFormPage)
                {
                    case LoginFormPageEnum.LoginFormPage.Licenses:
                    case LoginFormPageEnum.LoginFormPage.FileLicenses:
                        loginForm.ChangeLicense();
                        break;
                    case LoginFormPageEnum.LoginFormPage.ConnectToServerRepository:
                        loginForm.OpenConnectToServerRepositoryPage();
                        break;
                    case LoginFormPageEnum.LoginFormPage.CreateNewServerRepository:
                    case LoginFormPageEnum.LoginFormPage.CreateOrReuseServerRepository:
                        loginForm.OpenCreateRepositoryPage();
                        break;
                    case LoginFormPageEnum.LoginFormPage.Recent:
                        loginForm.OpenRecentPage();
                        break;
                    default:
                        loginForm.SignInWithDifferentAccount();
                        break;
                }

                if (loginForm.ShowDialog(this) == DialogResult.OK)
                {
                    await startForm.AfterLoginFormAsync();
                }
            }
        }

        public void ShowOnboardings()
        {
            mainControl?.GoHome();
        }

        /// <summary>
        /// Opens the object behind a hyperlink's popup in the navigation.
        /// </summary>
        public void ShowLinkFormFromPopup(NodeData nodeData, string displayName)
        {
            navigationController.OpenNodeByNodeData(nodeData);
        }

        public void OpenInWebActionFromPopup(NodeData nodeData, string displayName)
        {
            navigationController.OpenNodeByNodeData(nodeData);
        }

        public void SetProfilingButtonVisibility()
        {
            // SetVisibility hides rather than disables, so an unlicensed module button disappears
            // from the Modules group.
            SetVisibility(profilingBarButtonItem, HasFunctionality(FunctionalityEnum.Functionality.DataProfiling));
        }

        public void SetWorkflowsButtonVisibility()
        {
            SetVisibility(workflowsBarButtonItem, HasFunctionality(FunctionalityEnum.Functionality.Workflows));
        }

        public void SetStewardHubButtonVisibility()
        {
            SetVisibility(stewardHubBarButtonItem, HasFunctionality(FunctionalityEnum.Functionality.StewardHub));
            // The editor is also asked to update its own steward hub entry, so both places follow
            // the licence.
            mainControl?.RefreshStewardHubButtonVisibility();
        }

        public void SetSchedulerButtonVisibility()
        {
            SetVisibility(schedulerBarButtonItem, HasFunctionality(FunctionalityEnum.Functionality.Scheduler));
        }

        public Task ShowUpdateMessageAsync()
        {
            // Adds a line built from the application name and product version; when no version is
            // known nothing is added. The returned task is already complete.
            if (!string.IsNullOrEmpty(StaticData.ProductVersion))
            {
                AddMessage($"{StaticData.ApplicationName} {StaticData.ProductVersion}");
            }

            return Task.CompletedTask;
        }

        public void ShowPortalNotConfiguredWarningMessage()
        {
            // The warning is added only when the licence includes the web portal and StaticData
            // records no current repository.
            if (HasFunctionality(FunctionalityEnum.Functionality.WebPortal) && string.IsNullOrEmpty(StaticData.CurrentRepository))
            {
                AddMessage("The web portal is not configured for this repository.");
            }
        }

        public void ClearMessages()
        {
            // Refreshing after the clear hides the label, since the list is now empty.
            messages.Clear();
            RefreshMessages();
        }

        public void ShowAgentsWarningsMessage()
        {
            // Redisplays the current list without adding anything to it.
            RefreshMessages();
        }

        public void ShowSchedulerWillBeRemovedInfo()
        {
            if (HasFunctionality(FunctionalityEnum.Functionality.Scheduler))
            {
                AddMessage("The desktop scheduler will be removed in a future version.");
            }
        }

        private void AddMessage(string message)
        {
            // Repeated calls, such as each sign-in calling ShowSchedulerWillBeRemovedInfo, show a
            // notice only once; the label is refreshed even when nothing new was added.
            if (!messages.Contains(message))
            {
                messages.Add(message);
            }

            RefreshMessages();
        }

        private void RefreshMessages()
        {
            messageLabelControl.Text = string.Join(Environment.NewLine, messages);
            // The label is docked to the top, so hiding it while the list is empty leaves no blank
            // strip above the content panel.
            messageLabelControl.Visible = messages.Any();
        }

        private static void SetVisibility(BarItem item, bool visible)
        {
            // Never removes the item from every link; Always shows it wherever it is linked.
            item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Runs a button's action; an error (such as a repository that cannot be reached) is reported, not thrown out of the click.
        /// </summary>
        private void Handle(Action action)
        {
            try
            {
                // Only exceptions thrown while the action runs are caught; they go to
                // GeneralExceptionHandling with this form as the owner.
                action();
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, this);
            }
        }

        private void AddDataDomainBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => Handle(() => AddDataDomain?.Invoke());

        private void AddBusinessDomainBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => Handle(() => AddBusinessDomain?.Invoke());

        private void AddGlossaryBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => Handle(() => AddGlossary?.Invoke());

        private void AddManualDatabaseBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => Handle(() => AddManualDatabase?.Invoke());

        private void AddManualReportingBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => Handle(() => AddManualReporting?.Invoke());

        /// <summary>
        /// These handlers call the editor directly rather than through Handle, and with no editor
        /// set the click does nothing.
        /// </summary>
        private void AddDatabaseBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => mainControl?.AddDatabase();

        private void CustomFieldsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => mainControl?.EditCustomFields();

        private void SearchBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => mainControl?.ShowSearchPanel();

        private void StewardHubBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => Handle(() => mainControl?.OpenStewardHub());

        private void SaveBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => mainControl?.Save(false);

        private void ProfilingBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => mainControl?.OpenProfileForm();

        /// <summary>
        /// Declared async void so the click returns while the login dialog and the work after it
        /// are awaited.
        /// </summary>
        private async void OpenRecentBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ShowLoginFormAsync(LoginFormPageEnum.LoginFormPage.Recent);
        }

        private async void SignInBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ShowLoginFormAsync(LoginFormPageEnum.LoginFormPage.SignIn);
        }

        /// <summary>
        /// Opens user management with this form as its owner.
        /// </summary>
        private void UserManagementBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => UserManagement.UserManagementForm.Open(this);

        private void SuggestedDescriptionsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e) => mainControl?.ShowSuggestedEntities();

        private void WorkflowsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each click flips the workflow statuses between shown and hidden, based on the
            // controller's current state.
            if (menuWorkflowController.StatusesVisible)
            {
                menuWorkflowController.HideStatuses();
            }
            else
            {
                menuWorkflowController.ShowStatuses();
            }
        }

        private void SchedulerBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The presenter wrapper is disposed once ShowForm returns; the connection string
                // passed is null when no connection details are set.
                using (var schedulerDashboard = presenterProvider.GetPresenter<ISchedulerDashboardPresenter, ISchedulerDashboardView>())
                {
                    schedulerDashboard.Value.SetParameters(StaticData.BrivitroConnectionDetails?.BrivitroConnectionString);
                    schedulerDashboard.Value.ShowForm();
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, this);
            }
        }

        /// <summary>
        /// The window opens first; the repository's navigation is read then, the home page shown, and
        /// the object of a link kept for after the sign-in opened.
        /// </summary>
        private async void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // The navigation is initialised first; then the term menu is rebuilt without
                // forcing a term-type reload, the home page is shown, and only after that is any
                // node named through the URL protocol opened.
                await navigationController.InitNavigationAsync();
                SetAddTermDropDownMenu(true, false);
                mainControl?.GoHome();
                mainControl?.OpenNodeFromUrlProtocol();
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, this);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only when the editor explicitly refuses to continue past
            // unsaved changes; a null editor lets the form close.
            if (mainControl?.ContinueAfterPossibleChanges() == false)
            {
                e.Cancel = true;
            }
        }
    }
}
