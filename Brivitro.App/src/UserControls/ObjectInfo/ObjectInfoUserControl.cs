/*
 * Builds a tab page that shows and edits one object's schema, name, title, rich-text description,
 * documentation and parent links, and custom fields. Concrete controls come from derived classes:
 * several members throw MustBeOverriddenException in this base, and others return null to mean the
 * editor is absent. Init must run first, because it stores the parent panel that later calls read
 * for the object type, custom fields, splash screen, navigation and history. After Init,
 * SetBasicData, SetBasicObjectData and SetCustomFieldsDataSource fill the page, and description or
 * custom-field edits raise IsObjectEdited. RevertHighlights, SetTab and ClearHighlights show or
 * reset search hits in the description tab header and count label.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraTab;
using Brivitro.App.Data.EventArgsDef;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.SpellCheck;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.UI;
using Brivitro.App.Tools.UI.Skins.Base;
using Brivitro.App.UserControls.Base;
using Brivitro.App.UserControls.ConnectorsControls;
using Brivitro.App.UserControls.OverriddenControls;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Validation;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Shared.Enums;
using Brivitro.App.Classes.Synchronize;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.Resources;
using Brivitro.App.Tools.Search;

namespace Brivitro.App.UserControls.ObjectInfo {
    /// <summary>
    /// Derived classes must override every member that throws here. Members that return null or
    /// have no body are optional, and the code checks them for null before use.
    /// </summary>
    public class ObjectInfoUserControl : ControlForTabbedView {
        /// <summary>
        /// Identifies the history button among a button edit's buttons. Both the visibility toggle
        /// and the click handler compare a button's Tag string with this value.
        /// </summary>
        private const string HISTORY_BUTTON_TAG = "HistoryButton";

        /// <summary>
        /// Assigned by Init and null before it. Members that read it without a null-conditional,
        /// such as ObjectType, SetBasicObjectData and SetCustomFieldsDataSource, fail with a
        /// NullReferenceException until Init has run.
        /// </summary>
        protected BasePanelControl parentControl;
        /// <summary>
        /// Passed to SpellCheckerHelper when the control loads. Any exception there leaves the
        /// title without spell checking.
        /// </summary>
        protected SpellChecker titleSpellChecker;
        protected DXErrorProvider dxErrorProvider;
        /// <summary>
        /// Records the flag given to the latest SetTitleTextEdit call. It stays unchanged until the
        /// next call to that method.
        /// </summary>
        protected bool titleEditedFromTreeList = false;
        /// <summary>
        /// Switched only by SetInitializingStarted and SetInitializingFinished, and exposed
        /// read-only through IsInitializing.
        /// </summary>
        protected bool isInitializing = false;
        public bool IsInitializing {
            get {
                return isInitializing;
            }
        }

        /// <summary>
        /// Evaluates to null while no parent panel has been set, so callers must tolerate a null
        /// helper.
        /// </summary>
        protected UserControlHelpers UserControlHelpers {
            get {
                return this.parentControl?.UserControlHelpers;
            }
        }

        public IMetadataEditorUserControl MainControl {
            get {
                return this.parentControl?.MainControl;
            }
        }

        /// <summary>
        /// Reads the parent without a null check, so it throws before Init.
        /// </summary>
        protected SharedObjectTypeEnum.ObjectType ObjectType {
            get {
                return this.parentControl.ObjectType;
            }
        }

        public string TitleText {
            get {
                return this.TitleTextEdit.Text;
            }
        }

        public string DescriptionPlainTextForSearch {
            get {
                return DescriptionHtmlUserControl.PlainTextForSearch;
            }
        }

        public string DescriptionPlainText {
            get {
                return DescriptionHtmlUserControl.PlainText;
            }
        }

        public List<CustomFieldControl> FieldControls {
             get {
                return this.CustomFieldsPanelControl.FieldControls;
            }
        }

        /// <summary>
        /// Set to true by description content changes and by custom field edits. Derived classes
        /// must override both accessors.
        /// </summary>
        protected virtual bool IsObjectEdited {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
            set {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }

        public virtual HtmlUserControl DescriptionHtmlUserControl {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }

        protected virtual LabelControl SearchCountLabelControl {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// These editors are optional. A null value means the page has no source or AI description,
        /// and the setters then skip them.
        /// </summary>
        protected virtual RichEditUserControl SourceDescriptionRichEditControl { get; }
        protected virtual AIDescriptionUserControl AIDescriptionRichEditUserControl { get; }

        /// <summary>
        /// When this is null, the highlight methods update only the count label.
        /// </summary>
        protected virtual XtraTabPage DescriptionXtraTab { get; }

        /// <summary>
        /// Base caption of the description tab. Highlighting appends the occurrence text to it, and
        /// ClearHighlights restores it unchanged.
        /// </summary>
        protected virtual string DescriptionTabText {
            get {
                return "Description";
            }
        }

        public virtual CustomFieldsPanelControl CustomFieldsPanelControl {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }

        protected virtual LayoutControlItem CustomFieldsLayoutControlItem {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }
        protected virtual LayoutControlGroup CustomFieldsLayoutControlGroup {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }

        public virtual TextEdit TitleTextEdit {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Documentation, parent, schema and name editors default to null. Callers check for null
        /// before use, so a derived page can simply leave them out.
        /// </summary>
        public virtual TextEdit DocumentationTextEdit {
            get {
                return null;
            }
        }

        public virtual TextEdit ParentTextEdit {
            get {
                return null;
            }
        }
        protected virtual LayoutControlItem ParentLayoutControl {
            get {
                return null;
            }
        }

        public virtual TextEdit SchemaTextEdit {
            get {
                return null;
            }
        }
        public virtual DevExpress.XtraEditors.BaseControl NameTextEdit {
            get {
                return null;
            }
        }

        protected virtual int ObjectId {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Applied to each custom field's definition in SetCustomFieldsDataSource to decide which
        /// fields the panel loads.
        /// </summary>
        protected virtual Func<CustomFieldRowExtended, bool> VisibleFieldsCondition {
            get {
                throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Joins the tab caption and the occurrence text with a space. For example, an Occurrences
        /// value of "3" gives the header "Description 3".
        /// </summary>
        string DescriptionTextWithOccurences {
            get {
                return this.DescriptionTabText + " " + DescriptionHtmlUserControl.Occurrences;
            }
        }

        /// <summary>
        /// The spell check is attached on Load rather than here, so the derived class's title
        /// editor is read only once the control loads.
        /// </summary>
        public ObjectInfoUserControl() {
            dxErrorProvider = new DXErrorProvider(this);

            Load += (s, e) => SetTitleSpellCheck();
        }

        /// <summary>
        /// For the key combination in the comment, the find action runs and the key counts as
        /// handled only when the description editor reports that it was focused. Every other key,
        /// and any exception, falls through to base processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            try {
                if((int)keyData == 131142) // control + F
                {
                    if(DescriptionHtmlUserControl.PerformFindActionIfFocused())
                        return true;
                }
            } catch(Exception ex) {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Must run before the other members. The description's content changes mark the object as
        /// edited, and its progress and focus events drive the parent's editor background. These
        /// subscriptions use only +=, so each call adds another set of handlers.
        /// </summary>
        public virtual void Init(BasePanelControl parentControl) {
            this.parentControl = parentControl;

            DescriptionHtmlUserControl.ContentChangedEvent += HtmlUserControl_PreviewKeyDown;
            DescriptionHtmlUserControl.ProgressValueChanged += this.parentControl.SetRichEditControlBackground;
            DescriptionHtmlUserControl.IsEditorFocused += this.parentControl.SetRichEditControlBackgroundWhileFocused;

            // Caps the title length; the limit itself is set by LengthValidation.
            LengthValidation.SetTitleOrNameLengthLimit(TitleTextEdit);
            SetHistoryEventForTitle();
        }

        /// <summary>
        /// Removing the handler before adding it keeps at most one subscription over repeated
        /// calls. The handler is added only when the object type's support reports history.
        /// </summary>
        public void SetHistoryEventForTitle() {
            TitleTextEdit.Properties.BeforeShowMenu -= TitleTextEdit_Properties_BeforeShowMenu;
            if(ObjectTypeHelper.GetSupport(ObjectType).HasHistory && TitleTextEdit != null) {
                TitleTextEdit.Properties.BeforeShowMenu += TitleTextEdit_Properties_BeforeShowMenu;
            }
        }

        /// <summary>
        /// Adds a View History entry to the title editor's context menu. The caption check keeps a
        /// single entry even if this runs again on a menu that already holds it.
        /// </summary>
        private void TitleTextEdit_Properties_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e) {
            string viewHistoryMenuItemCaption = "View History";
            if(!((DXSubMenuItem)e.Menu).Items.Any(x => x.Caption == viewHistoryMenuItemCaption)) {
                DXMenuItem menuItem = new DXMenuItem(viewHistoryMenuItemCaption,
                    new EventHandler((object s, EventArgs a) => {
                        // Uses the same "title" field key as the history button's click handler.
                        this.parentControl?.ViewHistoryForField("title");
                    }), Resources.Resources.history_navigation_16);

                ((DXSubMenuItem)e.Menu).Items.Add(menuItem);
                // BeginGroup sets the item apart from the standard edit commands as its own group.
                menuItem.BeginGroup = true;
            }
        }

        /// <summary>
        /// Subscribed to the description's content-changed event, so any content change marks the
        /// object as edited.
        /// </summary>
        void HtmlUserControl_PreviewKeyDown(object sender, EventArgs e) {
            IsObjectEdited = true;
        }

        /// <summary>
        /// The schema editor is optional, but the name and title editors are written without a
        /// check.
        /// </summary>
        public void SetLabels(string schema, string name, string title) {
            if(this.SchemaTextEdit != null) {
                this.SchemaTextEdit.Text = schema;
            }
            this.NameTextEdit.Text = name;
            this.TitleTextEdit.Text = title;
        }

        /// <summary>
        /// Copies the identity values into the description's table object. Nothing happens when the
        /// description control or its table object is null.
        /// </summary>
        public void RefreshHistorySchemaNameTitle(string schema, string name, string title, string objectType, string subType) {
            if(DescriptionHtmlUserControl?.TableObject != null) {
                DescriptionHtmlUserControl.TableObject.Title = title;
                DescriptionHtmlUserControl.TableObject.Schema = schema;
                DescriptionHtmlUserControl.TableObject.Name = name;
                DescriptionHtmlUserControl.TableObject.ObjectType = objectType;
                DescriptionHtmlUserControl.TableObject.Subtype = subType;
            }
        }

        /// <summary>
        /// The flag is stored before the text is assigned, so anything that reacts to the text
        /// change can already read it.
        /// </summary>
        public void SetTitleTextEdit(string title, bool titleEditedFromTreeList = false) {
            this.titleEditedFromTreeList = titleEditedFromTreeList;
            this.TitleTextEdit.Text = title;
        }
        public void SetNameTextEdit(string name) {
            this.NameTextEdit.Text = name;
        }
        /// <summary>
        /// Failures are swallowed on purpose, so a spell checker problem never stops the page from
        /// loading.
        /// </summary>
        public void SetTitleSpellCheck() {
            try {
                SpellCheckerHelper.SetSpellCheckerOptions(titleSpellChecker);
                SpellCheckerHelper.CheckSpellChecker(titleSpellChecker, this.TitleTextEdit);
            } catch {
                // no spellcheck for title
            }
        }

        /// <summary>
        /// Switches off the description control's listening by setting its CanListen flag to false.
        /// </summary>
        public void SetHtmlUserControlCannotListen() {
            DescriptionHtmlUserControl.CanListen = false;
        }

        public void SetInitializingStarted() {
            isInitializing = true;
        }
        public void SetInitializingFinished() {
            isInitializing = false;
        }

        /// <summary>
        /// Does nothing when the page has no documentation editor.
        /// </summary>
        public void SetDocumentationTitle(string databaseTitle) {
            if(this.DocumentationTextEdit != null)
                this.DocumentationTextEdit.Text = databaseTitle;
        }
        /// <summary>
        /// Only the hyperlink edit type takes the node value. Removing the handler before adding it
        /// leaves one OpenLink handler however often this is called.
        /// </summary>
        public void SetDocumentationObject(NodeForHyperLinkEdit documentationData) {
            if(this.DocumentationTextEdit is JiraLabelHyperLinkEdit hlk) {
                hlk.EditValue = documentationData;

                hlk.OpenLink -= JiraLabelTextEdit_OpenLink;
                hlk.OpenLink += JiraLabelTextEdit_OpenLink;
            }
        }

        /// <summary>
        /// Resolves the parent through the navigation controller and shows it as a link. For
        /// example, ParentId 12 with a type string that parses looks up object 12: a result with Id
        /// 12 sets the link, while a null result or Id 0 clears it.
        /// </summary>
        public void SetParentData(IObjectWithParent objectWithParent, INavigationDataLayerController navigationDataLayerController) {
            // The pattern matches fail when ParentId is null or the type string does not convert,
            // and both cases lead to the else branch.
            if(navigationDataLayerController != null
                && objectWithParent?.ParentId is int parentId
                && SharedObjectTypeEnum.StringToType(objectWithParent.ParentObjectType) is SharedObjectTypeEnum.ObjectType parentObjectType) {
                var parentObject = navigationDataLayerController.GetMenuObject(parentId, parentObjectType);
                if(parentObject != null && parentObject.Id > 0) {
                    var nodeData = parentObject.GetNodeData();
                    // The subtype comes from the node data's type string, with the parent's own
                    // subtype as the second argument. The user type comes from the parent's
                    // source, and both only select the icon.
                    SetParentObject(new NodeForHyperLinkEdit(nodeData, parentObject.DisplayName),
                        SharedObjectSubtypeEnum.StringToType(nodeData?.Type, parentObject.Subtype),
                        UserTypeEnum.ObjectToType(parentObject.Source));
                } else {
                    SetParentObject(null, null, null);
                }
            } else {
                SetParentObject(null, null, null);
            }
        }

        /// <summary>
        /// The icon is set and the layout item shown only when the link carries a node type. A null
        /// link or type clears the icon and hides the item, and a non-hyperlink editor always hides
        /// it.
        /// </summary>
        private void SetParentObject(NodeForHyperLinkEdit parentObjectData, SharedObjectSubtypeEnum.ObjectSubtype? objectSubtype, UserTypeEnum.UserType? userType) {
            if(this.ParentTextEdit is JiraLabelHyperLinkEdit hlk) {
                hlk.EditValue = parentObjectData;
                hlk.OpenLink -= JiraLabelTextEdit_OpenLink;
                hlk.OpenLink += JiraLabelTextEdit_OpenLink;

                if(parentObjectData?.NodeData?.Type != null) {
                    this.ParentTextEdit.Properties.ContextImageOptions.Image = IconsSupport.GetObjectIcon(parentObjectData.NodeData.Type, objectSubtype, userType);
                    SetParentLayoutControlVisibility(true);
                } else {
                    this.ParentTextEdit.Properties.ContextImageOptions.Image = null;
                    SetParentLayoutControlVisibility(false);
                }
            } else {
                SetParentLayoutControlVisibility(false);
            }
        }

        /// <summary>
        /// Does nothing when the page has no parent layout item.
        /// </summary>
        private void SetParentLayoutControlVisibility(bool visible) {
            if(this.ParentLayoutControl == null)
                return;

            this.ParentLayoutControl.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Shared by the documentation and parent links. It navigates only when the value is a node
        /// carrying node data, and does nothing without a parent or navigation controller.
        /// </summary>
        private void JiraLabelTextEdit_OpenLink(object sender, OpenLinkEventArgs e) {
            if(e.EditValue is NodeForHyperLinkEdit htb && htb.NodeData != null) {
                parentControl?.NavigationController?.OpenNodeByNodeData(htb.NodeData);
            }
        }

        /// <summary>
        /// A null row clears the page instead. Schema and name are optional here, but the title
        /// editor must exist.
        /// </summary>
        public virtual void SetBasicData(ExtendedBaseDataObjectWithCustomFields objectRow) {
            if(objectRow == null) {
                ClearData();
                return;
            }
            if(this.SchemaTextEdit != null) {
                this.SchemaTextEdit.Text = objectRow.Schema;
            }
            this.TitleTextEdit.Text = objectRow.Title;

            if(this.NameTextEdit != null) {
                this.NameTextEdit.Text = objectRow.Name;
            }
        }

        /// <summary>
        /// Builds the stored description value from the editor's plain and HTML text. Both are
        /// passed as null when there is no description control.
        /// </summary>
        public string GetObjectRowDescription() {
            return PrepareValue.GetHtmlText(DescriptionHtmlUserControl?.PlainText, DescriptionHtmlUserControl?.HtmlText);
        }

        /// <summary>
        /// Sets a basic info for an object (Description and documentation)
        /// </summary>
        public virtual void SetBasicObjectData<T>(T baseObject) where T : IDescription {
            // A null object sets the description to null. The splash screen manager is read from
            // the parent without a check, so this needs Init first.
            DescriptionHtmlUserControl.HtmlText = baseObject?.Description;
            DescriptionHtmlUserControl.ClearHistoryObjects();
            DescriptionHtmlUserControl.SplashScreenManager = parentControl.GetSplashScreenManager();

            // The icon is chosen by interface first and then by area type. Any other object keeps
            // whatever image the editor already shows.
            if(this.DocumentationTextEdit != null) {
                this.DocumentationTextEdit.Properties.ContextImageOptions.Alignment = DevExpress.XtraEditors.ContextImageAlignment.MiddleLeft;
                if(baseObject is IDocumentationIconConvertible documentationIconConvertible) {
                    this.DocumentationTextEdit.Properties.ContextImageOptions.Image = IconsSupport.GetDatabaseIconByName16(SharedDatabaseTypeEnum.StringToType(documentationIconConvertible.DatabaseType),
                        SharedObjectTypeEnum.StringToType(documentationIconConvertible.DatabaseClass));
                }
                else if(baseObject is AreaObject area) {
                    this.DocumentationTextEdit.Properties.ContextImageOptions.Image = DomainsHelper.GetImageByType(area.Type);
                }
            }

            // The as-casts give null for objects without source or AI descriptions, and the
            // helpers treat null as a request to clear their editor.
            SetBasicObjectSourceDescription(baseObject as IDescriptionSource);
            SetBasicObjectAIDescription(baseObject as IDescriptionAI);
        }

        /// <summary>
        /// A null object clears the source editor's text. With no source editor, nothing is
        /// changed.
        /// </summary>
        private void SetBasicObjectSourceDescription<T>(T baseObject) where T : IDescriptionSource {
            if(baseObject == null) {
                if(SourceDescriptionRichEditControl != null) {
                    SourceDescriptionRichEditControl.Text = null;
                }
                return;
            }

            if(SourceDescriptionRichEditControl != null) {
                SourceDescriptionRichEditControl.Text = baseObject.DescriptionSource;
            }
        }

        /// <summary>
        /// Clearing writes Text, while loading writes HtmlText. Without an AI editor, both cases do
        /// nothing.
        /// </summary>
        private void SetBasicObjectAIDescription<T>(T baseObject) where T : IDescriptionAI {
            if(AIDescriptionRichEditUserControl == null) {
                return;
            }
            if(baseObject == null) {
                AIDescriptionRichEditUserControl.Text = null;
                return;
            }
            AIDescriptionRichEditUserControl.HtmlText = baseObject.DescriptionAI;
        }

        /// <summary>
        /// Clears only the schema, name, title and description. Documentation, parent and custom
        /// field values are left as they are.
        /// </summary>
        public virtual void ClearData() {
            if(this.SchemaTextEdit != null) {
                this.SchemaTextEdit.Text = null;
            }
            if(this.NameTextEdit != null) {
                this.NameTextEdit.Text = null;
            }
            this.TitleTextEdit.Text =
                this.DescriptionHtmlUserControl.HtmlText =
                null;
        }

        /// <summary>
        /// Stored so that every custom field value change can call back the caller's tab-showing
        /// action.
        /// </summary>
        Action showObjectDescriptionTabPageHandler = null;
        /// <summary>
        /// The paired -= and += keep one subscription for each panel event over repeated calls. The
        /// panel is reloaded each time, and the group visibility is recomputed afterwards.
        /// </summary>
        public void SetCustomFieldsDataSource(Action showObjectDescriptionTabPage) {
            showObjectDescriptionTabPageHandler = showObjectDescriptionTabPage;
            CustomFieldsPanelControl.EditValueChanging -= EditValueChangingHandlerShowObjectDescriptionTabPage;
            CustomFieldsPanelControl.EditValueChanging += EditValueChangingHandlerShowObjectDescriptionTabPage;

            CustomFieldsPanelControl.ShowHistoryClick -= CustomFieldsPanelControl_ShowHistoryClick;
            CustomFieldsPanelControl.ShowHistoryClick += CustomFieldsPanelControl_ShowHistoryClick;

            // Null rows are skipped before the condition runs. Because Where is deferred, the
            // filter executes while LoadFields enumerates the fields.
            var fields = parentControl.CustomFields.CustomFieldsData.Where(x => x != null && VisibleFieldsCondition(x.CustomField));
            // The callback marks the object as edited on any field change. The layout item and the
            // false flag are passed through to the panel as they stand.
            CustomFieldsPanelControl.LoadFields(fields, (s, e) => IsObjectEdited = true, CustomFieldsLayoutControlItem, false);

            SetCustomFieldsGroupVisibility();
        }

        /// <summary>
        /// The group is hidden when the panel, its control list or the list's contents are missing.
        /// The != true comparison treats a null list the same as an empty one.
        /// </summary>
        private void SetCustomFieldsGroupVisibility() {
            if(CustomFieldsLayoutControlGroup == null)
                return;
            CustomFieldsLayoutControlGroup.Visibility = CustomFieldsPanelControl?.FieldControls?.Any() != true ? LayoutVisibility.Never : LayoutVisibility.Always;
        }

        private void EditValueChangingHandlerShowObjectDescriptionTabPage(object sender, EventArgs e) {
            showObjectDescriptionTabPageHandler?.Invoke();
        }

        /// <summary>
        /// Forwards only text arguments that begin with "field", unchanged, as the history key.
        /// Other text and other argument types are ignored.
        /// </summary>
        private void CustomFieldsPanelControl_ShowHistoryClick(object sender, EventArgs e) {
            if(e is TextEventArgs ttea && ttea.Text.StartsWith("field"))
                parentControl.ViewHistoryForField(ttea.Text);
        }

        public void UpdateDefinitionValues() {
            this.CustomFieldsPanelControl.UpdateDefinitionValues();
        }

        public void SetHtmlTextAsOriginal() {
            DescriptionHtmlUserControl.SetHtmlTextAsOriginal();
        }

        /// <summary>
        /// These methods hand the row, data or container to the custom fields panel, which writes
        /// or reads the values.
        /// </summary>
        public void SetCustomFieldsValuesInRow(BasicRow basicRow) {
            CustomFieldsPanelControl.SetCustomFieldsValuesInRow(basicRow);
        }

        public void SetCustomFieldsValues(CustomFieldsData customFieldsData) {
            CustomFieldsPanelControl.SetCustomFieldsValues(customFieldsData);
        }

        public void SetCustomFieldsValues(CustomFieldContainer customFieldContainer) {
            this.CustomFieldsPanelControl.SetCustomFieldsValues(customFieldContainer);
        }

        /// <summary>
        /// Marks the description as unchanged, then reapplies the highlight. The label and tab
        /// header show the occurrences in the highlight colour only when highlighting reports true;
        /// otherwise they keep their current state.
        /// </summary>
        public bool RevertHighlights() {
            DescriptionHtmlUserControl.SetNotChanged();
            var result = DescriptionHtmlUserControl.Highlight();
            if(result) {
                if(SearchCountLabelControl != null) {
                    SearchCountLabelControl.Text = DescriptionHtmlUserControl.Occurrences;
                }

                if(DescriptionXtraTab != null) {
                    DescriptionXtraTab.Text = DescriptionTextWithOccurences;
                    DescriptionXtraTab.Appearance.Header.BackColor = SkinsManager.CurrentSkin.SearchHighlightColor;
                }
            }

            return result;
        }

        /// <summary>
        /// Clears the highlights in the schema, name and title editors and the custom fields
        /// through the helper, then in the description. It then resets the label colour and
        /// restores the plain tab caption and header appearance.
        /// </summary>
        public void ClearHighlights(TabbedView tabbedView, bool keepSearchActive) {
            UserControlHelpers.ClearHighlights(keepSearchActive, tabbedView, SchemaTextEdit, NameTextEdit, TitleTextEdit, this.CustomFieldsPanelControl.FieldControls);

            DescriptionHtmlUserControl.ClearHighlights();

            if(SearchCountLabelControl != null) {
                SearchCountLabelControl.Text = string.Empty;
                SearchCountLabelControl.Appearance.BackColor = SkinColors.ControlColorFromSystemColors;
            }

            if(DescriptionXtraTab != null) {
                DescriptionXtraTab.Text = DescriptionTabText;
                DescriptionXtraTab.Appearance.Header.Reset();
            }
        }

        /// <summary>
        /// Always writes the occurrence text, even for zero hits. The highlight colour is used only
        /// when the count is above zero.
        /// </summary>
        public void SetTab() {
            if(SearchCountLabelControl != null) {
                SearchCountLabelControl.Text = DescriptionHtmlUserControl.Occurrences;
                BaseSkin.SetSearchHighlightOrDefault(SearchCountLabelControl, DescriptionHtmlUserControl.OccurrencesCount > 0);
            }
            if(DescriptionXtraTab != null) {
                DescriptionXtraTab.Text = DescriptionTextWithOccurences;
                BaseSkin.SetSearchHighlightOrDefault(DescriptionXtraTab, DescriptionHtmlUserControl.OccurrencesCount > 0);
            }
        }

        /// <summary>
        /// The row must not be null; PrepareValue converts its description to the string the editor
        /// receives.
        /// </summary>
        public void SetHtmlText(IDescription row) {
            DescriptionHtmlUserControl.HtmlText = PrepareValue.ToString(row.Description);
        }

        /// <summary>
        /// Adds a hidden history glyph button that appears while the mouse is over the editor. Each
        /// call adds another button and another set of handlers, and a null editor is ignored.
        /// </summary>
        protected void AddHistoryButtonForTextEdit(ButtonEdit buttonEdit) {
            if(buttonEdit == null) {
                return;
            }
            EditorButtonImageOptions buttonImageOptions = new EditorButtonImageOptions() {
                Image = Resources.Resources.history_navigation_16
            };

            SuperToolTip superTooltip = new SuperToolTip();
            superTooltip.Items.Add(new ToolTipTitleItem { Text = "View history" });

            buttonEdit.Properties.Buttons.Add(new EditorButton(buttonImageOptions, ButtonPredefines.Glyph, superTooltip) { Tag = HISTORY_BUTTON_TAG, Visible = false });
            buttonEdit.Properties.ButtonClick += TitleTextEdit_Properties_ButtonClick;

            // The handlers use the sender rather than the captured editor, so they act on
            // whichever editor raised the event.
            buttonEdit.MouseEnter += (sender, e) => {
                if(sender is ButtonEdit buttonEdit)
                    SetHistoryButtonInTitleTextEditVisibility(buttonEdit, true);
            };
            buttonEdit.MouseLeave += (sender, e) => {
                if(sender is ButtonEdit buttonEdit)
                    SetHistoryButtonInTitleTextEditVisibility(buttonEdit, false);
            };
        }

        /// <summary>
        /// Shows or hides only the first button whose tag matches. Any exception is swallowed, so a
        /// hover never breaks the editor.
        /// </summary>
        private static void SetHistoryButtonInTitleTextEditVisibility(ButtonEdit buttonEdit, bool visible) {
            try {
                // A button without a tag is passed over.
                EditorButton historyButton = buttonEdit.Properties.Buttons.FirstOrDefault(x => x.Tag?.ToString() == HISTORY_BUTTON_TAG);
                if(historyButton != null) {
                    historyButton.Visible = visible;
                }
            } catch(Exception) {
            }
        }

        /// <summary>
        /// Always opens the "title" history, whichever editor the button was added to. Errors go to
        /// the general handler with this control's form.
        /// </summary>
        private void TitleTextEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e) {
            try {
                // Clicks on other buttons, with or without a tag, are ignored.
                if(e.Button.Tag?.ToString() == HISTORY_BUTTON_TAG) {
                    this.parentControl?.ViewHistoryForField("title");
                }
            } catch(Exception ex) {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }
    }
}
