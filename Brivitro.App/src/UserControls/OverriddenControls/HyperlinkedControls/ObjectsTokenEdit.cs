/*
 * A token editor whose tokens carry NodeData values and act as hyperlinks: pressing a token's
 * description raises HyperlinkClicked instead of starting normal token editing. WndProc watches
 * focus and left-button messages to tell whether a press is also activating the editor, and
 * records the time and the token value under the cursor when focus arrives. OnMouseDown combines
 * that state with a fresh hit test to raise the hyperlink, swallow the press, or pass it to the
 * base editor. Hit tests and tooltip regions come from ObjectsTokenEditViewInfo, and settings come
 * from RepositoryItemObjectsTokenEdit.
 */
using System;

using DevExpress.Accessibility;

using DevExpress.Skins.Info;

using DevExpress.Skins;

using DevExpress.XtraEditors.DXErrorProvider;

using DevExpress.XtraEditors.Registrator;

using System.ComponentModel;

using DevExpress.Utils.Drawing;

using System.Drawing;

using DevExpress.XtraEditors.Drawing;

using DevExpress.XtraEditors.Repository;

using DevExpress.XtraEditors;

using DevExpress.Utils;

using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Brivitro.App.Forms.Tools.Tooltips;

using System.Windows.Forms;

using Brivitro.App.Tools;

using Brivitro.CustomMessageBox;

using System.Collections.Generic;

using Brivitro.Helpers.Extensions;

using Brivitro.App.Tools.Pannels;
using Brivitro.App.UserControls.ObjectInfo;


using System.Linq;
using Brivitro.Shared.Enums;


using DevExpress.XtraEditors.ViewInfo;
using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;

[ToolboxItem(true)]
public class ObjectsTokenEdit : TokenEdit, IHyperLinkedEditor {
    /// <summary>
    /// Win32 message identifiers for focus gain and left button down and up.
    /// </summary>
    private const int WM_SETFOCUS = 0x0007;
    private const int WM_LBUTTONDOWN = 0x0201;
    private const int WM_LBUTTONUP = 0x0202;

    /// <summary>
    /// Set on a left button down that arrives while the editor is inactive or within 10 ms of
    /// focus, and cleared only after the matching button up has been processed.
    /// </summary>
    private bool activatingEditorInProgressAfterMouseDown;
    private DateTime lastActivationDate;
    /// <summary>
    /// Token value under the cursor when focus arrived while the editor was inactive, or null if
    /// the cursor was not over a description.
    /// </summary>
    private object objectUnderCursorWhenActivating;

    /// <summary>
    /// Registers the editor name with its repository item, view info and painter before the first
    /// instance is created.
    /// </summary>
    static ObjectsTokenEdit() {
        RepositoryItemObjectsTokenEdit.RegisterObjectsTokenEdit();
    }

    /// <summary>
    /// Null if the base repository item is not a RepositoryItemObjectsTokenEdit.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemObjectsTokenEdit Properties {
        get {
            return base.Properties as RepositoryItemObjectsTokenEdit;
        }
    }

    public override string EditorTypeName {
        get {
            return RepositoryItemObjectsTokenEdit.OBJECT_TOKEN_EDIT_NAME;
        }
    }

    [Browsable(true)]
    public event HyperlinkClickedHandler HyperlinkClicked;

    /// <summary>
    /// The repository item's constructor already runs both calls, and running them again leaves one
    /// subscription per handler because InitEvents unsubscribes before it subscribes.
    /// </summary>
    public ObjectsTokenEdit() {
        Properties.InitEvents();
        Properties.Setup();
    }

    /// <summary>
    /// Escape with no checked tokens moves focus to the form and calls OnLeave to end editing. A
    /// null CheckedItems makes the comparison false, so that case goes to CheckCheckedItems.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e) {
        base.OnKeyDown(e);
        if (e.KeyCode == Keys.Escape) {
            if (CheckedItems?.Count == 0) {
                FindForm()?.Focus();
                OnLeave(null);
                return;
            }

            CheckCheckedItems();
        }
    }

    /// <summary>
    /// The icon area is checked first, then the description text, and anything else, including any
    /// exception, gets the base tooltip. The image tooltip key joins the owner editor's name, this
    /// control's name and the owner's grandparent's name.
    /// </summary>
    protected override ToolTipControlInfo GetToolTipInfo(Point point) {
        try {
            var objectsViewInfo = ViewInfo as ObjectsTokenEditViewInfo;
            var hitInfo = CalcHitInfo(point);
            if (objectsViewInfo.CursorOverTokenImage(point, out NodeData imageNodeData)) {
                return ToolTips.GetToolTipControlInfoForImage(imageNodeData, $"{ViewInfo?.OwnerEdit?.Name}_{Name}_{ViewInfo?.OwnerEdit?.Parent?.Parent?.Name}");
            }

            if (hitInfo.InToken && hitInfo.TokenInfo.DescriptionBounds.Contains(point)) {
                if (hitInfo.Token.Value is NodeData nodeData) {
                    return ToolTips.GetToolTipControlInfo((GridView)null, (GridHitInfo)null, new NodeForHyperLinkEdit(nodeData, hitInfo.Token.Description));
                }
            }
        } catch {
        }

        return base.GetToolTipInfo(point);
    }

    /// <summary>
    /// Example: focus at time t, then button down at t + 4 ms gives 4 &lt; 10, so the press counts
    /// as activating even if IsEditorActive already reports true.
    /// </summary>
    protected override void WndProc(ref Message msg) {
        switch (msg.Msg) {
            case WM_SETFOCUS:
                if (!IsEditorActive) {
                    lastActivationDate = DateTime.Now;
                    objectUnderCursorWhenActivating = (ViewInfo as ObjectsTokenEditViewInfo)?.GetHyperlinkedObject(PointToClient(Cursor.Position));
                }
                break;
            case WM_LBUTTONDOWN:
                var millisecondsSinceActivation = (DateTime.Now - lastActivationDate).TotalMilliseconds;
                activatingEditorInProgressAfterMouseDown = !IsEditorActive || millisecondsSinceActivation < 10;
                break;
        }

        // The flag is cleared only after the base handles button up, so OnMouseUp raised during
        // that message still sees it and swallows the release.
        base.WndProc(ref msg);

        if (msg.Msg == WM_LBUTTONUP) {
            activatingEditorInProgressAfterMouseDown = false;
        }
    }

    /// <summary>
    /// Together with HyperlinkClickedWhenEditorNotFocused, this splits an activating press by
    /// whether a NodeData was under the cursor at focus time.
    /// </summary>
    public bool EditorFocusingAfterClickingOverEmptySpace {
        get {
            return activatingEditorInProgressAfterMouseDown && !(objectUnderCursorWhenActivating is NodeData);
        }
    }

    public bool HyperlinkClickedWhenEditorNotFocused {
        get {
            return activatingEditorInProgressAfterMouseDown && objectUnderCursorWhenActivating is NodeData;
        }
    }

    /// <summary>
    /// Precedence: a hyperlink recorded at activation, then a live hit on a description, then
    /// swallowing any other activating press, and only then normal token handling.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) {
        var nodeData = objectUnderCursorWhenActivating as NodeData;
        bool hyperlinkClicked = HyperlinkClickedWhenEditorNotFocused;
        if (!EditorFocusingAfterClickingOverEmptySpace && !hyperlinkClicked && ShouldInvokeHyperlink(Cursor.Position, out NodeData clickedNodeData)) {
            hyperlinkClicked = true;
            nodeData = clickedNodeData;
        }

        // Buttons other than left and right over a hyperlink are swallowed with no action.
        if (hyperlinkClicked) {
            switch (e.Button) {
                case MouseButtons.Left:
                    ClickHyperLink(nodeData);
                    return;
                case MouseButtons.Right:
                    ShowContextMenu();
                    return;
            }

            return;
        }

        if (activatingEditorInProgressAfterMouseDown) {
            return;
        }

        base.OnMouseDown(e);
    }

    /// <summary>
    /// The cursor position in screen coordinates is converted to client coordinates for the hit
    /// test, and the description bounds are converted back to screen coordinates for the
    /// containment check. nodeData is set even when the press is outside the description and the
    /// method returns false.
    /// </summary>
    private bool ShouldInvokeHyperlink(Point clickPointInScreenCoordinates, out NodeData nodeData) {
        nodeData = null;
        var hitInfo = CalcHitInfo(PointToClient(clickPointInScreenCoordinates));
        if (hitInfo == null || !hitInfo.InToken || hitInfo.TokenInfo == null) {
            return false;
        }

        var tokenNodeData = hitInfo.TokenInfo.Token?.Value as NodeData;
        if (tokenNodeData == null) {
            return false;
        }

        nodeData = tokenNodeData;
        return RectangleToScreen(hitInfo.TokenInfo.DescriptionBounds).Contains(clickPointInScreenCoordinates);
    }

    protected override void OnMouseUp(MouseEventArgs e) {
        if (activatingEditorInProgressAfterMouseDown) {
            return;
        }

        base.OnMouseUp(e);
    }

    /// <summary>
    /// Subscribers include every handler the repository item held when it created this editor.
    /// </summary>
    public void ClickHyperLink(object objectToOpen) {
        HyperlinkClicked?.Invoke(objectToOpen);
    }

    public void ShowContextMenu() {
    }

    /// <summary>
    /// When the popup yields a token whose value is a List of NodeData, the whole list becomes
    /// EditValue and TokenAdded is raised for that token. Returning true reports the update as
    /// handled.
    /// </summary>
    protected override bool DoUpdateEditValueOnClosePopup(TokenEditToken token) {
        if (token?.Value is List<NodeData> nodes) {
            EditValue = nodes;
            DoRaiseTokenAdded(token);
            return true;
        }

        return base.DoUpdateEditValueOnClosePopup(token);
    }
}
