/*
 * Settings and event hub for ObjectsTokenEdit, registered under OBJECT_TOKEN_EDIT_NAME with the
 * editor, its view info, its painter and TokenEdit accessibility. Setup binds tokens to NodeData
 * values shown by DisplayTextWithParent, stored as a list, with a contains filter and a drop-down
 * on click. InitEvents wires handlers that show the token glyph and popup when the editor is
 * entered, a token is clicked or a menu is about to open, hide them on leave, confirm token
 * removal, paint token backgrounds, and close the editor after a normal popup close. The class
 * also exposes five shared drop-down controls created on demand, and it forwards HyperlinkClicked
 * subscribers to each editor it creates.
 */
using Brivitro.App.Tools.Pannels;

using Brivitro.App.UserControls.ObjectInfo;

using Brivitro.CustomMessageBox;

using Brivitro.Helpers.Extensions;

using DevExpress.Accessibility;

using DevExpress.Skins;

using DevExpress.Skins.Info;

using DevExpress.Utils.Drawing;

using DevExpress.Utils.Text;

using DevExpress.XtraEditors;

using DevExpress.XtraEditors.DXErrorProvider;

using DevExpress.XtraEditors.Drawing;

using DevExpress.XtraEditors.Registrator;

using DevExpress.XtraEditors.Repository;

using DevExpress.XtraEditors.ViewInfo;

using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Drawing;


using System.Windows.Forms;

using Brivitro.Shared.Enums;

using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;

[DevExpress.XtraEditors.Registrator.UserRepositoryItem("RegisterObjectsTokenEdit")]
public class RepositoryItemObjectsTokenEdit : RepositoryItemTokenEdit {
    /// <summary>
    /// Static, so every repository item shares one drop-down control of each kind.
    /// </summary>
    private static TermsDropDownControlForObjectsTokenEdit termsDropDownControlForObjectsTokenEdit;
    private static DomainsAndAreasDropDownControlForObjectsTokenEdit businessDomainsAndAreasDropDownControlForObjectsTokenEdit;
    private static DomainsAndAreasDropDownControlForObjectsTokenEdit dataDomainsAndAreasDropDownControlForObjectsTokenEdit;
    private static DomainsAndAreasDropDownControlForObjectsTokenEdit stewardHubBusinessDomainsDropDownControlForObjectsTokenEdit;
    private static DomainsAndAreasDropDownControlForObjectsTokenEdit stewardHubDataDomainsDropDownControlForObjectsTokenEdit;

    /// <summary>
    /// Created on first read and created again if the held instance has been disposed, so readers
    /// never get a disposed control. The four properties that follow use the same pattern.
    /// </summary>
    public static TermsDropDownControlForObjectsTokenEdit TermsDropDownControlForObjectsTokenEdit {
        get {
            if (termsDropDownControlForObjectsTokenEdit == null || termsDropDownControlForObjectsTokenEdit.IsDisposed) {
                termsDropDownControlForObjectsTokenEdit = new TermsDropDownControlForObjectsTokenEdit();
            }

            return termsDropDownControlForObjectsTokenEdit;
        }
    }

    public static DomainsAndAreasDropDownControlForObjectsTokenEdit BusinessDomainsAndAreasDropDownControlForObjectsTokenEdit {
        get {
            if (businessDomainsAndAreasDropDownControlForObjectsTokenEdit == null || businessDomainsAndAreasDropDownControlForObjectsTokenEdit.IsDisposed) {
                businessDomainsAndAreasDropDownControlForObjectsTokenEdit = new DomainsAndAreasDropDownControlForObjectsTokenEdit();
            }

            return businessDomainsAndAreasDropDownControlForObjectsTokenEdit;
        }
    }

    public static DomainsAndAreasDropDownControlForObjectsTokenEdit DataDomainsAndAreasDropDownControlForObjectsTokenEdit {
        get {
            if (dataDomainsAndAreasDropDownControlForObjectsTokenEdit == null || dataDomainsAndAreasDropDownControlForObjectsTokenEdit.IsDisposed) {
                dataDomainsAndAreasDropDownControlForObjectsTokenEdit = new DomainsAndAreasDropDownControlForObjectsTokenEdit();
            }

            return dataDomainsAndAreasDropDownControlForObjectsTokenEdit;
        }
    }

    public static DomainsAndAreasDropDownControlForObjectsTokenEdit StewardHubBusinessDomainsDropDownControlForObjectsTokenEdit {
        get {
            if (stewardHubBusinessDomainsDropDownControlForObjectsTokenEdit == null || stewardHubBusinessDomainsDropDownControlForObjectsTokenEdit.IsDisposed) {
                stewardHubBusinessDomainsDropDownControlForObjectsTokenEdit = new DomainsAndAreasDropDownControlForObjectsTokenEdit();
            }

            return stewardHubBusinessDomainsDropDownControlForObjectsTokenEdit;
        }
    }

    public static DomainsAndAreasDropDownControlForObjectsTokenEdit StewardHubDataDomainsDropDownControlForObjectsTokenEdit {
        get {
            if (stewardHubDataDomainsDropDownControlForObjectsTokenEdit == null || stewardHubDataDomainsDropDownControlForObjectsTokenEdit.IsDisposed) {
                stewardHubDataDomainsDropDownControlForObjectsTokenEdit = new DomainsAndAreasDropDownControlForObjectsTokenEdit();
            }

            return stewardHubDataDomainsDropDownControlForObjectsTokenEdit;
        }
    }

    /// <summary>
    /// Used both for registration and for EditorTypeName here and in ObjectsTokenEdit, so the names
    /// must match.
    /// </summary>
    public const string OBJECT_TOKEN_EDIT_NAME = "ObjectsTokenEdit";

    /// <summary>
    /// Registration also runs from ObjectsTokenEdit's static constructor, so it happens whichever
    /// class is used first.
    /// </summary>
    static RepositoryItemObjectsTokenEdit() {
        RegisterObjectsTokenEdit();
    }

    /// <summary>
    /// When true, ShowTokenGlyphsOnEvent neither shows glyphs nor opens the popup.
    /// </summary>
    [Browsable(true)]
    public bool ReadOnlyMode { get; set; }

    [Browsable(true)]
    public event HyperlinkClickedHandler HyperlinkClicked;

    /// <summary>
    /// When true, entering or clicking the editor does not show glyphs or open the popup.
    /// </summary>
    [Browsable(false)]
    public bool EditorActivatedForHyperlinkClick { get; set; }

    public RepositoryItemObjectsTokenEdit()
        : base() {
        InitEvents();
        Setup();
    }

    /// <summary>
    /// ValueMember makes each token's Value a NodeData, which the editor's hit tests and hyperlink
    /// logic expect. The glyph starts hidden, and the Enter and Leave handlers switch it on and
    /// off.
    /// </summary>
    public void Setup() {
        DisplayMember = "DisplayTextWithParent";
        ValueMember = "NodeData";

        ShowTokenGlyph = false;
        TokenGlyphLocation = TokenEditGlyphLocation.Right;
        ShowRemoveTokenButtons = false;
        EditValueType = TokenEditValueType.List;

        PopupFilterMode = TokenEditPopupFilterMode.Contains;
        ClearCheckStatesOnLostFocus = DevExpress.Utils.DefaultBoolean.True;
        ShowDropDownOnClick = DevExpress.Utils.DefaultBoolean.True;
        DropDownShowMode = TokenEditDropDownShowMode.Outlook;
    }

    /// <summary>
    /// Each handler is removed before it is added, so repeated calls leave exactly one subscription
    /// per handler.
    /// </summary>
    public void InitEvents() {
        this.TokenClick -= ShowTokenGlyphsOnEvent;
        this.TokenClick += ShowTokenGlyphsOnEvent;
        BeforeShowMenu -= ShowTokenGlyphsOnEvent;
        BeforeShowMenu += ShowTokenGlyphsOnEvent;
        this.TokenMouseLeave -= RepositoryItemObjectsTokenEdit_TokenMouseLeave;
        this.TokenMouseLeave += RepositoryItemObjectsTokenEdit_TokenMouseLeave;
        this.CustomDrawTokenBackground -= RepositoryItemObjectsTokenEdit_CustomDrawTokenBackground;
        this.CustomDrawTokenBackground += RepositoryItemObjectsTokenEdit_CustomDrawTokenBackground;
        this.Enter -= ShowTokenGlyphsOnEvent;
        this.Enter += ShowTokenGlyphsOnEvent;
        this.Leave -= HideTokenGlyphsOnEvent;
        this.Leave += HideTokenGlyphsOnEvent;
        this.TokenRemoving -= RepositoryItemObjectsTokenEdit_TokenRemoving;
        this.TokenRemoving += RepositoryItemObjectsTokenEdit_TokenRemoving;
        this.Closed -= RepositoryItemObjectsTokenEdit_Closed;
        this.Closed += RepositoryItemObjectsTokenEdit_Closed;
    }

    /// <summary>
    /// Only a normal close ends editing; other close modes leave the editor open.
    /// </summary>
    private void RepositoryItemObjectsTokenEdit_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
        if (e.CloseMode == PopupCloseMode.Normal) {
            CustomFieldsRepositoryItems.CloseEditor(sender);
        }
    }

    /// <summary>
    /// Removal goes ahead only if the user answers Yes; any other answer cancels it. The message
    /// names the token and its object type.
    /// </summary>
    private void RepositoryItemObjectsTokenEdit_TokenRemoving(object sender, TokenEditTokenRemovingEventArgs e) {
        var message = $"Are you sure you want remove link to the <b>{e.Token.Description}</b> {SharedObjectTypeEnum.TypeToSingleObject((e.Token.Value as NodeData).Type)}?";
        var result = App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(message: message, title: "Unlinking confirmation",
                                                                   messageBoxButtons: MessageBoxButtons.YesNo, messageBoxIcon: MessageBoxIcon.Question,
                                                                   owner: OwnerEdit?.FindForm()).DialogResult ==
                     DialogResult.Yes;

        e.Cancel = !result;
    }

    /// <summary>
    /// Only tokens in the Normal state get the custom fill, a rounded rectangle with a 2-pixel
    /// radius whose color depends on whether the skin is dark. Other states keep the default
    /// background.
    /// </summary>
    private void RepositoryItemObjectsTokenEdit_CustomDrawTokenBackground(object sender, TokenEditCustomDrawTokenBackgroundEventArgs e) {
        if (e.Info.State == ObjectState.Normal) {
            e.Cache.FillRoundedRectangle(ColorTranslator.FromHtml(App.Tools.UI.SkinsManager.IsCurrentSkinDark ? "#3C3C3C" : "#E3F2FE"), e.Bounds, new CornerRadius(2));
        }
    }

    /// <summary>
    /// Acts only while glyphs are shown, hiding them and closing the popup together.
    /// </summary>
    private void HideTokenGlyphsOnEvent(object sender, EventArgs e) {
        TokenEdit objectsTokenEdit = sender as TokenEdit;
        if (objectsTokenEdit != null && objectsTokenEdit.Properties.ShowTokenGlyph) {
            objectsTokenEdit.Properties.ShowTokenGlyph = false;
            objectsTokenEdit.ClosePopup();
        }
    }

    /// <summary>
    /// Skips read-only items, presses that hit a hyperlink while focusing, and clicks flagged as
    /// activating for a hyperlink. It also skips while an ObjectInfoUserControl parent is
    /// initializing, while a missing parent does not block it because null is not equal to true.
    /// </summary>
    private void ShowTokenGlyphsOnEvent(object sender, EventArgs e) {
        ObjectsTokenEdit objectsTokenEdit = sender as ObjectsTokenEdit;
        if (objectsTokenEdit != null && !ReadOnlyMode && !objectsTokenEdit.HyperlinkClickedWhenEditorNotFocused && !EditorActivatedForHyperlinkClick) {
            if (OwnerEdit?.GetParent<ObjectInfoUserControl>()?.IsInitializing != true) {
                objectsTokenEdit.Properties.ShowTokenGlyph = true;
                objectsTokenEdit.ShowPopup();
            }
        }
    }

    /// <summary>
    /// Only a standalone editor's cursor is reset here, while grid cursors are handled in the view
    /// info.
    /// </summary>
    private void RepositoryItemObjectsTokenEdit_TokenMouseLeave(object sender, TokenEditTokenMouseLeaveEventArgs e) {
        if (OwnerEdit != null) {
            OwnerEdit.Cursor = Cursors.Default;
        }
    }

    public override String EditorTypeName {
        get {
            return OBJECT_TOKEN_EDIT_NAME;
        }
    }

    /// <summary>
    /// Links the name to the editor, repository item, view info, painter instance and accessible
    /// types.
    /// </summary>
    public static void RegisterObjectsTokenEdit() {
        EditorRegistrationInfo.Default.Editors.Add(
            new EditorClassInfo(
                OBJECT_TOKEN_EDIT_NAME,
                typeof(ObjectsTokenEdit),
                typeof(RepositoryItemObjectsTokenEdit),
                typeof(ObjectsTokenEditViewInfo),
                new ObjectsTokenEditPainter(),
                true,
                null, typeof(TokenEditAccessible)));
    }

    /// <summary>
    /// Copies the item's current HyperlinkClicked subscribers onto the new editor; handlers added
    /// to the item later do not reach editors already created.
    /// </summary>
    public override BaseEdit CreateEditor() {
        var editor = base.CreateEditor() as ObjectsTokenEdit;
        editor.HyperlinkClicked += HyperlinkClicked;
        return editor;
    }

    /// <summary>
    /// BeginUpdate and EndUpdate batch the change notifications from copying, and finally makes
    /// sure EndUpdate runs even if the base copy throws.
    /// </summary>
    public override void Assign(RepositoryItem item) {
        BeginUpdate();
        try {
            base.Assign(item);
        } finally {
            EndUpdate();
        }
    }
}
