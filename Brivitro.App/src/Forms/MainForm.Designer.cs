using Brivitro.App.UserControls.Base;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.App.Forms
{
    partial class MainForm
    {
        private BaseRibbonControl ribbonControl;
        private RibbonPage homeRibbonPage;
        private RibbonPageGroup addRibbonPageGroup;
        private RibbonPageGroup repositoryRibbonPageGroup;
        private RibbonPageGroup modulesRibbonPageGroup;
        private BarButtonItem addDatabaseBarButtonItem;
        private BarButtonItem addDataDomainBarButtonItem;
        private BarButtonItem addBusinessDomainBarButtonItem;
        private BarButtonItem addGlossaryBarButtonItem;
        private BarButtonItem addManualDatabaseBarButtonItem;
        private BarButtonItem addManualReportingBarButtonItem;
        private BarSubItem addTermBarSubItem;
        private BarButtonItem saveBarButtonItem;
        private BarButtonItem searchBarButtonItem;
        private BarSubItem recentBarSubItem;
        private BarButtonItem openRecentBarButtonItem;
        private BarButtonItem signInBarButtonItem;
        private BarButtonItem customFieldsBarButtonItem;
        private BarButtonItem userManagementBarButtonItem;
        private BarButtonItem suggestedDescriptionsBarButtonItem;
        private BarButtonItem profilingBarButtonItem;
        private BarButtonItem workflowsBarButtonItem;
        private BarButtonItem stewardHubBarButtonItem;
        private BarButtonItem schedulerBarButtonItem;
        private LabelControl breadCrumbLabelControl;
        private LabelControl messageLabelControl;
        private Panel contentPanel;

        private void InitializeComponent()
        {
            ribbonControl = new BaseRibbonControl();
            homeRibbonPage = new RibbonPage("Home");
            addRibbonPageGroup = new RibbonPageGroup("Add");
            repositoryRibbonPageGroup = new RibbonPageGroup("Repository");
            modulesRibbonPageGroup = new RibbonPageGroup("Modules");
            addDatabaseBarButtonItem = CreateButton("addDatabaseBarButtonItem", "Add database", AddDatabaseBarButtonItem_ItemClick);
            addDataDomainBarButtonItem = CreateButton("addDataDomainBarButtonItem", "Data domain", AddDataDomainBarButtonItem_ItemClick);
            addBusinessDomainBarButtonItem = CreateButton("addBusinessDomainBarButtonItem", "Business domain", AddBusinessDomainBarButtonItem_ItemClick);
            addGlossaryBarButtonItem = CreateButton("addGlossaryBarButtonItem", "Glossary", AddGlossaryBarButtonItem_ItemClick);
            addManualDatabaseBarButtonItem = CreateButton("addManualDatabaseBarButtonItem", "Manual database", AddManualDatabaseBarButtonItem_ItemClick);
            addManualReportingBarButtonItem = CreateButton("addManualReportingBarButtonItem", "Manual reporting", AddManualReportingBarButtonItem_ItemClick);
            addTermBarSubItem = new BarSubItem { Name = "addTermBarSubItem", Caption = "Term" };
            saveBarButtonItem = CreateButton("saveBarButtonItem", "Save", SaveBarButtonItem_ItemClick);
            searchBarButtonItem = CreateButton("searchBarButtonItem", "Search", SearchBarButtonItem_ItemClick);
            recentBarSubItem = new BarSubItem { Name = "recentBarSubItem", Caption = "Recent" };
            openRecentBarButtonItem = CreateButton("openRecentBarButtonItem", "Open repository...", OpenRecentBarButtonItem_ItemClick);
            signInBarButtonItem = CreateButton("signInBarButtonItem", "Sign in", SignInBarButtonItem_ItemClick);
            customFieldsBarButtonItem = CreateButton("customFieldsBarButtonItem", "Custom fields", CustomFieldsBarButtonItem_ItemClick);
            userManagementBarButtonItem = CreateButton("userManagementBarButtonItem", "Users", UserManagementBarButtonItem_ItemClick);
            suggestedDescriptionsBarButtonItem = CreateButton("suggestedDescriptionsBarButtonItem", "Suggested descriptions", SuggestedDescriptionsBarButtonItem_ItemClick);
            profilingBarButtonItem = CreateButton("profilingBarButtonItem", "Profiling", ProfilingBarButtonItem_ItemClick);
            workflowsBarButtonItem = CreateButton("workflowsBarButtonItem", "Workflows", WorkflowsBarButtonItem_ItemClick);
            stewardHubBarButtonItem = CreateButton("stewardHubBarButtonItem", "Steward hub", StewardHubBarButtonItem_ItemClick);
            schedulerBarButtonItem = CreateButton("schedulerBarButtonItem", "Scheduler", SchedulerBarButtonItem_ItemClick);
            breadCrumbLabelControl = new LabelControl();
            messageLabelControl = new LabelControl();
            contentPanel = new Panel();
            SuspendLayout();

            ribbonControl.Name = "ribbonControl";
            ribbonControl.Items.AddRange(new BarItem[]
            {
                addDatabaseBarButtonItem, addDataDomainBarButtonItem, addBusinessDomainBarButtonItem, addGlossaryBarButtonItem,
                addManualDatabaseBarButtonItem, addManualReportingBarButtonItem, addTermBarSubItem, saveBarButtonItem,
                searchBarButtonItem, recentBarSubItem, openRecentBarButtonItem, signInBarButtonItem, customFieldsBarButtonItem,
                userManagementBarButtonItem, suggestedDescriptionsBarButtonItem, profilingBarButtonItem, workflowsBarButtonItem,
                stewardHubBarButtonItem, schedulerBarButtonItem
            });
            recentBarSubItem.ItemLinks.Add(openRecentBarButtonItem);
            addRibbonPageGroup.ItemLinks.Add(addDatabaseBarButtonItem);
            addRibbonPageGroup.ItemLinks.Add(addDataDomainBarButtonItem);
            addRibbonPageGroup.ItemLinks.Add(addBusinessDomainBarButtonItem);
            addRibbonPageGroup.ItemLinks.Add(addGlossaryBarButtonItem);
            addRibbonPageGroup.ItemLinks.Add(addTermBarSubItem);
            addRibbonPageGroup.ItemLinks.Add(addManualDatabaseBarButtonItem);
            addRibbonPageGroup.ItemLinks.Add(addManualReportingBarButtonItem);
            repositoryRibbonPageGroup.ItemLinks.Add(saveBarButtonItem);
            repositoryRibbonPageGroup.ItemLinks.Add(searchBarButtonItem);
            repositoryRibbonPageGroup.ItemLinks.Add(recentBarSubItem);
            repositoryRibbonPageGroup.ItemLinks.Add(signInBarButtonItem);
            modulesRibbonPageGroup.ItemLinks.Add(customFieldsBarButtonItem);
            modulesRibbonPageGroup.ItemLinks.Add(userManagementBarButtonItem);
            modulesRibbonPageGroup.ItemLinks.Add(suggestedDescriptionsBarButtonItem);
            modulesRibbonPageGroup.ItemLinks.Add(profilingBarButtonItem);
            modulesRibbonPageGroup.ItemLinks.Add(workflowsBarButtonItem);
            modulesRibbonPageGroup.ItemLinks.Add(stewardHubBarButtonItem);
            modulesRibbonPageGroup.ItemLinks.Add(schedulerBarButtonItem);
            homeRibbonPage.Groups.Add(addRibbonPageGroup);
            homeRibbonPage.Groups.Add(repositoryRibbonPageGroup);
            homeRibbonPage.Groups.Add(modulesRibbonPageGroup);
            ribbonControl.Pages.Add(homeRibbonPage);
            ribbonControl.Dock = DockStyle.Top;

            breadCrumbLabelControl.Name = "breadCrumbLabelControl";
            breadCrumbLabelControl.Dock = DockStyle.Top;
            breadCrumbLabelControl.Height = 22;

            messageLabelControl.Name = "messageLabelControl";
            messageLabelControl.Dock = DockStyle.Top;
            messageLabelControl.Height = 22;
            messageLabelControl.Visible = false;

            contentPanel.Name = "contentPanel";
            contentPanel.Dock = DockStyle.Fill;

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1280, 800);
            Controls.Add(contentPanel);
            Controls.Add(breadCrumbLabelControl);
            Controls.Add(messageLabelControl);
            Controls.Add(ribbonControl);
            Name = "MainForm";
            Text = "Brivitro";
            FormClosing += MainForm_FormClosing;
            Shown += MainForm_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        private static BarButtonItem CreateButton(string name, string caption, ItemClickEventHandler handler)
        {
            BarButtonItem item = new BarButtonItem { Name = name, Caption = caption };
            if (handler != null)
            {
                item.ItemClick += handler;
            }

            return item;
        }
    }
}
