/*
 * Builds an object's page from a navigation node: a read-only header and an Info document, plus,
 * by object type, documents for columns, data lineage, lookup values in four status tabs, and a
 * domain's or area's summary, all hosted in a CustomTabbedView. ReadObject loads the object
 * through StaticData.UnitOfWork into currentObject and fills the tabs. Save writes the object back
 * through the repository or service matching its runtime class, then saves columns and lookup
 * values. InfoUserControl reports edits to the page's Edit, which marks the page changed.
 */
using Autofac;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Domains;
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.Columns.Providers;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Domains;
using Brivitro.App.Glossaries.Terms;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.History.Services;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.Columns;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.LookupValues;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.ObjectInfo;
using Brivitro.App.UserControls.OverriddenControls;
using Brivitro.App.UserControls.PanelControls.Appearance;
using Brivitro.App.UserControls.PanelControls.TableUserControlHelpers;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.PanelControls
{
    /// <summary>
    /// The page of an object opened in the navigation trees (a table, view, procedure, report, term, lookup, domain or
    /// area): its title, description and custom fields, and the tabs of its type (the columns, the data lineage, a
    /// lookup's values, a domain's or area's summary). Save writes the object and its columns or values back.
    /// </summary>
    public class ObjectPageUserControl : BasePanelWithHistoryControl, IColumnParent, ITabChangable, IPanelWithDataLineage
    {
        private readonly ILifetimeScope lifetimeScope;
        private readonly IHistoryInserterService historyInserterService;
        private readonly CustomTabbedView tabbedView;
        private readonly InfoUserControl info = new InfoUserControl { Name = "infoUserControl" };
        /// <summary>
        /// Null when the object type has no columns tab caption.
        /// </summary>
        private readonly ColumnsUserControl columns;
        /// <summary>
        /// Null unless the object type has data lineage.
        /// </summary>
        private readonly DataLineageUserControl dataLineage;
        /// <summary>
        /// Null unless the object is a lookup; one instance is shared by the four value grids.
        /// </summary>
        private readonly LookupValuesDataSourceController lookupValues;
        private readonly XtraTabControl lookupValuesTabControl;
        /// <summary>
        /// Null until ReadObject loads an object, or when no area is found; Save then skips the
        /// object and saves only columns and values.
        /// </summary>
        private CustomFieldsData currentObject;

        public ObjectPageUserControl(DBTreeNode node, ILifetimeScope lifetimeScope, INavigationController navigationController,
            INavigationDataLayerController navigationDataLayerController, IHistoryInserterService historyInserterService)
        {
            this.lifetimeScope = lifetimeScope;
            this.historyInserterService = historyInserterService;
            ObjectType = node.ObjectType;
            ObjectId = node.Id;
            ObjectName = node.Name;
            DatabaseClass = node.ContainerClass;
            ContextShowSchema = node.ShowSchema;
            NavigationController = navigationController;
            NavigationDataLayerController = navigationDataLayerController;
            UserControlHelpers = new UserControlHelpers();
            Name = "ObjectPageUserControl";

            // The DocumentManager created next attaches the tabbed view to this control; only the
            // view is kept, and it is disposed together with the page.
            tabbedView = new CustomTabbedView { Owner = this };
            new DocumentManager { ContainerControl = this, View = tabbedView };
            Disposed += (s, e) => tabbedView.Dispose();
            var headerTextEdit = new TextEdit { Name = "headerTextEdit", Dock = DockStyle.Top, Text = node.DisplayNameWithSchema };
            headerTextEdit.Properties.ReadOnly = true;
            Controls.Add(headerTextEdit);
            // Edit holds whether the page has unsaved changes; InfoUserControl sets it through its
            // IsObjectEdited property.
            Edit = new Edit(headerTextEdit);

            // Info is added first and for every type, so ChangeTab can always fall back to it.
            tabbedView.AddDocumentWithOptions(info, "Info");
            info.Init(this);
            string columnsTabCaption = ObjectTypeHelper.GetUISupport(ObjectType).ColumnsTabCaption;
            // A null caption means the object type has no columns tab, so columns stays null.
            if (columnsTabCaption != null)
            {
                columns = lifetimeScope.Resolve<ColumnsUserControl>();
                var document = tabbedView.AddDocumentWithOptions(columns, columnsTabCaption);
                columns.Init(document, this, null);
                // The data links manager is built on this page and the columns document. The same
                // instance is then given to the columns control for links, drag and drop and
                // events, before the panel is initialized.
                var dataLinksManager = new DataLinksManager(this, document, lifetimeScope.Resolve<ITermAddingManager>(), navigationController,
                    lifetimeScope.Resolve<IObjectViewer>(), lifetimeScope.Resolve<IUnlinkingConfirmationService>());
                columns.InitDataLinksManager(dataLinksManager);
                columns.SetDragDropManager(node, dataLinksManager);
                columns.AddEvents(dataLinksManager);
                columns.InitializePanel();
            }
            // Whether lineage is offered depends only on the object type.
            if (ObjectTypeHelper.GetSupport(ObjectType).HasDataLineage)
            {
                dataLineage = lifetimeScope.Resolve<DataLineageUserControl>();
                tabbedView.AddDocument(dataLineage, "Data lineage");
            }
            if (ObjectType == SharedObjectTypeEnum.ObjectType.Lookup)
            {
                var approved = lifetimeScope.Resolve<ApprovedLookupValuesUserControl>();
                var forReview = lifetimeScope.Resolve<ForReviewLookupValuesUserControl>();
                var rejected = lifetimeScope.Resolve<RejectedLookupValuesUserControl>();
                var all = lifetimeScope.Resolve<AllLookupValuesUserControl>();
                // All four grids share this controller, which refreshes and saves their values
                // together.
                lookupValues = new LookupValuesDataSourceController(approved, forReview, rejected, all, historyInserterService,
                    lifetimeScope.Resolve<IDataProfilingService>(), lifetimeScope.Resolve<IDataProfilingManagerService>());
                // Once the values are in the grids, the tabs offer their usage in the linked columns.
                lookupValues.afterSettingDataSource = () => lookupValues.SetupUsageInfoColumns(node.Id, Array.Empty<int>(), false, GetSplashScreenManager(), FindForm());
                // The four grids sit on tabs inside one document, with All first.
                lookupValuesTabControl = new XtraTabControl { Name = "lookupValuesTabControl", Dock = DockStyle.Fill };
                foreach (var (caption, control) in new (string, LookupValuesUserControl)[] { ("All", all), ("Approved", approved), ("For review", forReview), ("Rejected", rejected) })
                {
                    control.Dock = DockStyle.Fill;
                    control.LookupValuesDataSourceController = lookupValues;
                    var page = new XtraTabPage(caption);
                    page.Controls.Add(control);
                    lookupValuesTabControl.TabPages.Add(page);
                }
                tabbedView.AddDocument(lookupValuesTabControl, "Values");
            }
            if (node.IsLinkableContainer)
            {
                // The summary is resolved with the container's contained object type passed as a
                // typed parameter.
                var summary = lifetimeScope.Resolve<DomainLinkableSummaryUserControl>(TypedParameter.From(node.ContainedObjectsObjectType));
                summary.Node = node;
                tabbedView.AddDocument(summary, summary.SummaryName);
            }
            // Subscribed last, so no activation that happens while the documents above are added
            // is passed on to MainControl.
            tabbedView.DocumentActivated += DataLineageButtonsVisibleChanged;
        }

        /// <summary>
        /// Whether a node opens on a page: the documentations' objects, terms, lookups, domains and areas.
        /// </summary>
        public static bool Shows(DBTreeNode node) => node != null && (node.IsNormalObject || node.IsLinkableContainer
            || node.ObjectType is SharedObjectTypeEnum.ObjectType.Term or SharedObjectTypeEnum.ObjectType.Lookup);

        /// <summary>
        /// Reads the object and what its tabs show from the repository; what cannot be read is reported.
        /// </summary>
        public void ReadObject()
        {
            // The finally block always calls SetInitializingFinished, so the info control never
            // stays in its initializing state after a failure.
            info.SetInitializingStarted();
            try
            {
                info.SetDocumentationTitle(CurrentNode.ContainerTitle);
                // The reader is chosen by object type. Procedure-like and report-like types are
                // tested before the table fallback, so any other type is read as a table. An area
                // is looked up with a one-element ID list and becomes null if none is found.
                currentObject = ObjectType switch
                {
                    SharedObjectTypeEnum.ObjectType.Term => StaticData.UnitOfWork.Term.GetTerm(CurrentNode.Id),
                    SharedObjectTypeEnum.ObjectType.Lookup => StaticData.UnitOfWork.Lookups.GetLookupById(CurrentNode.Id),
                    SharedObjectTypeEnum.ObjectType.Domain => StaticData.UnitOfWork.Domain.GetDomainById(CurrentNode.Id),
                    SharedObjectTypeEnum.ObjectType.Area => StaticData.UnitOfWork.Area.GetAreaObjectsByIDs(new[] { CurrentNode.Id }).SingleOrDefault(),
                    _ when SharedObjectTypeEnum.IsProcedureLikeObject(ObjectType) => StaticData.UnitOfWork.Procedure.GetDataById(CurrentNode.Id),
                    _ when SharedObjectTypeEnum.IsReportLikeObject(ObjectType) => StaticData.UnitOfWork.Report.GetDataById(CurrentNode.Id),
                    _ => StaticData.UnitOfWork.Table.GetDataById(CurrentNode.Id)
                };
                // An object of any other class, including null, takes the node's title and no
                // description.
                var (title, description) = currentObject switch
                {
                    BaseDataObject x => (x.Title, x.Description),
                    TermObject x => (x.Title, x.Description),
                    LookupObject x => (x.Title, x.Description),
                    DomainObject x => (x.Title, x.Description),
                    AreaObject x => (x.Title, x.Description),
                    _ => (CurrentNode.Title, null)
                };
                info.SetTitleTextEdit(title);
                info.DescriptionHtmlUserControl.HtmlText = description;
                // The custom fields are rebuilt on every read and filled from the loaded object
                // before the info control binds them.
                CustomFields = new CustomFieldContainer(ObjectType, CurrentNode.Id, CustomFieldsSupport);
                CustomFields.RetrieveCustomFields(currentObject);
                // The callback passed here switches the page to the Info document.
                info.SetCustomFieldsDataSource(() => ChangeTab(null));
                RefreshColumns();
                // Only lookups have a values controller, so other types skip this step.
                lookupValues?.RefreshLookupValues(CurrentNode.Id, true, ShowHints, ContextShowSchema, true, CustomFields, CustomFieldsSupport);
            }
            catch (Exception exception)
            {
                // A failure is reported against the owning form, and whatever was filled before it
                // stays on the page.
                GeneralExceptionHandling.Handle(exception, FindForm());
            }
            finally
            {
                info.SetInitializingFinished();
            }
        }

        /// <summary>
        /// Saves the object's title, description and custom fields, then its columns or its lookup's values.
        /// </summary>
        public override bool Save(bool changingPages)
        {
            try
            {
                info.UpdateDefinitionValues();
                // && stops at the first failing part: a failed object save skips columns and
                // lookup values, while a null currentObject or a missing tab counts as saved. For
                // a table with no lookup controller, the object is saved, then the columns, and
                // the lookup part yields true.
                bool saved = (currentObject == null || SaveObject(info.TitleText, info.GetObjectRowDescription(), info.DescriptionPlainTextForSearch))
                    && (columns?.UpdateColumns(CurrentNode.ContainerId) ?? true)
                    && (lookupValues?.UpdateLookupValues(CurrentNode.ContainerId, FindForm(), changingPages) ?? true);
                // SaveColumns runs whether or not the saves above succeeded.
                columns?.SaveColumns();
                if (saved)
                {
                    // Only after a full save are the tab titles and the navigation nodes' titles
                    // refreshed, for every document.
                    foreach (var document in tabbedView.Documents)
                    {
                        CommonFunctionsPanels.SetTabPageAndNodesTitle(false, document, CurrentNode.ParentContainerNode, CurrentNode, NavigationController, Edit);
                    }
                }
                return saved;
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, FindForm());
                // A thrown exception counts as not saved, after it has been reported.
                return false;
            }
        }

        /// <summary>
        /// Writes the object through the repository or service of its kind.
        /// </summary>
        private bool SaveObject(string title, string description, string descriptionPlain)
        {
            // The page's custom fields are copied into the loaded object through a BasicRow.
            // Tables, reports and procedures then send the object's CustomFields, while lookups
            // and domains send the page's container directly.
            var customFieldsRow = new BasicRow { CustomFields = CustomFields };
            currentObject.SetCustomFields(customFieldsRow);
            var owner = FindForm();
            switch (currentObject)
            {
                case TableObject table:
                    return StaticData.UnitOfWork.Table.Update(CurrentNode.ContainerId, table.Id, ObjectType, title, table.Location, table.CustomFields,
                        historyInserterService, description, descriptionPlain, owner);
                case ReportObject report:
                    return StaticData.UnitOfWork.Report.Update(CurrentNode.ContainerId, report.Id, ObjectType, title, report.Location, report.CustomFields,
                        historyInserterService, description, descriptionPlain, owner);
                case ProcedureObject procedure:
                    return StaticData.UnitOfWork.Procedure.Update(CurrentNode.ContainerId, procedure.Id, ObjectType, title, procedure.CustomFields,
                        historyInserterService, description, descriptionPlain, owner);
                // A term is changed in place, with its linked domains and areas passed as empty,
                // before the terms service writes it.
                case TermObject term:
                    (term.Title, term.Description, term.DescriptionPlain) = (title, description, descriptionPlain);
                    term.UpdatedLinkedDomainsAndAreas = Array.Empty<IDomainsAreasLinkSelectable>();
                    return lifetimeScope.Resolve<ITermsUpdatingService>().UpdateTerm(term, CustomFieldsSupport, owner);
                case LookupObject lookup:
                    return lifetimeScope.Resolve<ILookupsService>().UpdateLookup(new LookupRow(lookup.Id, title, description, descriptionPlain)
                        { CustomFields = CustomFields, WorkflowStatusId = lookup.WorkflowStatusId }, owner);
                case DomainObject domain:
                    return lifetimeScope.Resolve<IDomainUpdatingService>().UpdateDomain(new DomainRow(domain.Id, title, domain.Type, description, descriptionPlain)
                        { CustomFields = CustomFields, WorkflowStatusId = domain.WorkflowStatusId }, owner);
                case AreaObject area:
                    // An area is written as a new parameter object whose nullable ERD show flags
                    // become false when unset; UpdateArea returns nothing here, and this case
                    // returns true once it completes.
                    var areaToSave = new Brivitro.Data.Base.Commands.Parameters.Types.Area
                    {
                        Id = area.Id, DomainId = area.DomainId, ParentAreaId = area.ParentAreaId, Title = title, Type = area.Type, Description = description,
                        DescriptionPlain = descriptionPlain, ErdLinkStyle = area.ErdLinkStyle, ErdShowTypes = area.ErdShowTypes == true,
                        ErdShowNullable = area.ErdShowNullable == true, WorkflowStatusId = area.WorkflowStatusId
                    };
                    areaToSave.SetCustomFields(customFieldsRow);
                    StaticData.UnitOfWork.Area.UpdateArea(areaToSave);
                    return true;
            }
            // An object of any other class is not written, and the save reports failure.
            return false;
        }

        /// <summary>
        /// Shows the tab of an element type: the columns, a lookup's values, otherwise the object's info.
        /// </summary>
        public void ChangeTab(SharedObjectTypeEnum.ObjectType? type) =>
            tabbedView.ActivateDocument(type switch
            {
                SharedObjectTypeEnum.ObjectType.Column => (Control)columns,
                SharedObjectTypeEnum.ObjectType.LookupValue => lookupValuesTabControl,
                _ => null
            } ?? (Control)info);

        /// <summary>
        /// Profiling support depends only on the object type, not on the loaded object.
        /// </summary>
        public bool CurrentObjectCanBeProfiled => ObjectTypeHelper.GetProfilingSupport(ObjectType).CanBeProfiled;

        public int ColumnParentId => CurrentNode.Id;

        public void ColumnsButtonsVisibleChanged() => columns.RefreshColumnsButtons();

        /// <summary>
        /// Reads the columns again (a report's visualizations and fields, a table-like object's columns).
        /// </summary>
        public void RefreshColumns(bool forceRefresh = false, bool refreshImmediatelyIfNotLoaded = false)
        {
            // A report's columns come from the data provider with their data links, keyed by
            // report_id, and other table-like objects refresh from the object itself; any other
            // object, or a null one, leaves the columns as they are.
            if (currentObject is ReportObject report)
            {
                columns?.RefreshColumns(new ColumnDataProvider(StaticData.UnitOfWork).GetReportColumnsWithDataLinks(new ObjectRow(report, CustomFieldsSupport),
                    report.Id, false, CustomFieldsSupport), "report_id", report.Id);
            }
            else if (currentObject is ExtendedBaseDataObjectWithCustomFields table)
            {
                columns?.RefreshColumnsTable(table);
            }
        }

        public void AddRelation(IEnumerable<ColumnRow> columns = null) => MainControl.AddRelationHandler();

        public void EditObject() => MainControl.DesignSelectedObject();

        /// <summary>
        /// A null column passes a null ID to the profile form.
        /// </summary>
        public void ProfileColumn(ColumnRow column) => MainControl.OpenProfileForm(CurrentNode, column?.Id);

        public void AddConstraint(bool isPK)
        {
            if (isPK)
            {
                MainControl.AddPrimaryKey();
            }
            else
            {
                MainControl.AddUniqueKey();
            }
        }

        /// <summary>
        /// The location is relative to the columns control's parent.
        /// </summary>
        public Point GetColumnsControlPosition() => columns.Location;

        public void PreviewProfiling(ColumnRow column) => MainControl.OpenProfileForm(CurrentNode, column?.Id);

        /// <summary>
        /// Draws the lineage tab again.
        /// </summary>
        public void RefreshDataLineage(bool forceRefresh = false, bool refreshImmediatelyIfLoaded = false, bool refreshImmediatelyIfNotLoaded = false) =>
            dataLineage?.Refresh();

        public void FocusDataLineageTab(int? processId, bool selectDiagramTab = false, bool? showColumns = null)
        {
            // A page without a lineage tab ignores the request.
            if (dataLineage == null)
            {
                return;
            }
            tabbedView.ActivateDocument(dataLineage);
            if (selectDiagramTab)
            {
                dataLineage.SelectedPage = DataLineageTabPage.DiagramTab;
            }
            // A null showColumns keeps the current setting, and assigning the same value raises no
            // ColumnsVisibilityChanged.
            dataLineage.ShowColumns = showColumns ?? dataLineage.ShowColumns;
        }

        public DataLineageUserControl GetDataLineageControl() => dataLineage;

        /// <summary>
        /// The ribbon shows the lineage's columns and zoom buttons while the lineage tab is the active one.
        /// </summary>
        public void DataLineageButtonsVisibleChanged(object sender, EventArgs e)
        {
            // The same flag is passed for both button groups, so they appear and disappear
            // together.
            bool lineageShown = dataLineage != null && tabbedView.ActiveDocument?.Control == dataLineage;
            MainControl?.DataLineageTabVisibilityChanged(lineageShown, lineageShown, dataLineage);
        }

        /// <summary>
        /// The object's title, documentation, description and custom fields; an edit marks the page changed.
        /// </summary>
        private sealed class InfoUserControl : ObjectInfoUserControl
        {
            private readonly TextEdit titleTextEdit = new TextEdit { Name = "titleTextEdit", Dock = DockStyle.Fill };
            private readonly TextEdit documentationTextEdit = new TextEdit { Name = "documentationTextEdit", Dock = DockStyle.Fill };
            private readonly HtmlUserControl descriptionHtmlUserControl = new HtmlUserControl { Name = "descriptionHtmlUserControl", Dock = DockStyle.Fill };
            private readonly CustomFieldsPanelControl customFieldsPanelControl = new CustomFieldsPanelControl { Name = "customFieldsPanelControl", Dock = DockStyle.Fill, AutoSize = true };

            public InfoUserControl()
            {
                documentationTextEdit.Properties.ReadOnly = true;
                // Two columns: captions sized to their text, and controls taking the rest of the
                // width.
                var tableLayoutPanel = new TableLayoutPanel { Name = "infoTableLayoutPanel", Dock = DockStyle.Fill, ColumnCount = 2 };
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                foreach (var (caption, control) in new (string, Control)[]
                    { ("Title:", titleTextEdit), ("Documentation:", documentationTextEdit), ("Description:", descriptionHtmlUserControl), ("Custom fields:", customFieldsPanelControl) })
                {
                    // Only the description row stretches; every other row takes its content's
                    // height.
                    tableLayoutPanel.RowStyles.Add(control == descriptionHtmlUserControl ? new RowStyle(SizeType.Percent, 100) : new RowStyle(SizeType.AutoSize));
                    // The row just added is the last one, so its index is the count minus one; the
                    // caption goes in column 0 and the control in column 1.
                    tableLayoutPanel.Controls.Add(new LabelControl { Text = caption, AutoSize = true, Margin = new Padding(3, 6, 3, 3) }, 0, tableLayoutPanel.RowStyles.Count - 1);
                    tableLayoutPanel.Controls.Add(control, 1, tableLayoutPanel.RowStyles.Count - 1);
                }
                Controls.Add(tableLayoutPanel);
                // Changing the title marks the page edited, unless the control is initializing.
                titleTextEdit.EditValueChanged += (s, e) => IsObjectEdited = true;
            }

            protected override bool IsObjectEdited
            {
                // The edited state lives on the page's Edit rather than in this control, so there
                // is one flag for the whole page.
                get => parentControl.Edit.IsEdited;
                set
                {
                    // Values set while the object is being loaded are ignored, so filling the
                    // fields does not count as a user edit.
                    if (!IsInitializing)
                    {
                        parentControl.Edit.SetValue(value);
                    }
                }
            }

            public override HtmlUserControl DescriptionHtmlUserControl => descriptionHtmlUserControl;
            /// <summary>
            /// Base members that have no counterpart in this layout return null.
            /// </summary>
            protected override LabelControl SearchCountLabelControl => null;
            public override CustomFieldsPanelControl CustomFieldsPanelControl => customFieldsPanelControl;
            protected override LayoutControlItem CustomFieldsLayoutControlItem => null;
            protected override LayoutControlGroup CustomFieldsLayoutControlGroup => null;
            public override TextEdit TitleTextEdit => titleTextEdit;
            public override TextEdit DocumentationTextEdit => documentationTextEdit;
            protected override int ObjectId => parentControl.CurrentNode.Id;
            /// <summary>
            /// Only custom fields visible for this object type are shown.
            /// </summary>
            protected override Func<CustomFieldRowExtended, bool> VisibleFieldsCondition => x => x.IsFieldVisible(ObjectType);
        }
    }
}
