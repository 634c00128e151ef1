/*
 * Contract for the application's main window view: events for adding data domains, business
 * domains, glossaries and manual database or reporting entries, and methods to refresh data and
 * view, set menus and button state, show login, onboarding, wait and warning messages, and open
 * recent projects.
 */
using System.Threading.Tasks;
using Brivitro.App.Common;
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.Tools.URLProtocol;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.RecentProjectsLibrary;
using AutoMapper;

namespace Brivitro.App.Forms;

public interface IMainForm : IBaseView
{
    /// <summary>
    /// Each of these events uses the MainForm.AddContainer delegate type declared on the concrete
    /// form.
    /// </summary>
    event MainForm.AddContainer AddDataDomain;
    event MainForm.AddContainer AddBusinessDomain;
    event MainForm.AddContainer AddGlossary;
    event MainForm.AddContainer AddManualDatabase;
    event MainForm.AddContainer AddManualReporting;

    void CloseAfterError();
    void RefreshDataSource();
    void RefreshView();
    void ResetOnboardings();
    Task RunRecentProjectAsync(RecentProject project);
    void SaveVisibleControl();
    void SetFunctionality();
    /// <summary>
    /// Injects collaborators through a method rather than the constructor: the start form, URL
    /// protocol service, metadata editor control and an AutoMapper IMapper.
    /// </summary>
    void SetParameters(StartForm startForm, IUrlProtocolService urlProtocolService, IMetadataEditorUserControl metadataEditorUserControl, IMapper mapper);
    void SetRecentDropDownMenu();
    /// <summary>
    /// The two flags choose whether term types are loaded and whether a reload is forced.
    /// </summary>
    void SetAddTermDropDownMenu(bool loadTermTypes, bool forceReloadTermTypes);
    void SetSuggestedDescriptions();
    void SetCustomFieldsButtonEnableByLicense();
    void SetUserManagementButtonEnability();
    void SetWaitFormVisibility(bool visible);
    /// <summary>
    /// Asynchronous; the argument names which login page to show.
    /// </summary>
    Task ShowLoginFormAsync(LoginFormPageEnum.LoginFormPage loginFormPage);
    void ShowOnboardings();
    void ShowLinkFormFromPopup(NodeData nodeData, string displayName);
    void OpenInWebActionFromPopup(NodeData nodeData, string displayName);
    void SetProfilingButtonVisibility();
    void SetWorkflowsButtonVisibility();
    void SetStewardHubButtonVisibility();
    Task ShowUpdateMessageAsync();
    void ShowPortalNotConfiguredWarningMessage();
    void ClearMessages();
    void ShowAgentsWarningsMessage();
    void SetSchedulerButtonVisibility();
    void ShowSchedulerWillBeRemovedInfo();
}
