/*
 * Shows a NodeForHyperLinkEdit value as a borderless, non-editable link label, built as a
 * DevExpress repository item and editor pair. Registration ties the editor, repository item, view
 * info and painter together under one name, and both static constructors run it so the name is
 * known whichever type loads first. Mouse handling hit-tests the text rectangle: hovering
 * underlines the text, a left click opens the link, and a right click shows a menu rebuilt with
 * four link actions. Every action and tooltip reads the node from EditValue and does nothing
 * link-specific when EditValue holds anything else.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Hyperlinks;
using Brivitro.App.Tools.URLProtocol;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.OtherObjects;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    /// <summary>
    /// Label-style link editor showing a NodeForHyperLinkEdit value; clicks open it and
    /// right-clicks show the link menu.
    /// </summary>
    [UserRepositoryItem("RegisterJiraLabelHyperLinkEdit")]
    public class RepositoryItemJiraLabelHyperLinkEdit : RepositoryItemHyperLinkEdit
    {
        /// <summary>
        /// Registration and both EditorTypeName overrides use this name, and the editor finds its
        /// repository item through it, so they must stay the same string.
        /// </summary>
        public const string CUSTOM_EDIT_NAME = "JiraLabelHyperLinkEdit";
        static RepositoryItemJiraLabelHyperLinkEdit()
        {
            RegisterJiraLabelHyperLinkEdit();
        }

        public RepositoryItemJiraLabelHyperLinkEdit() : base()
        {
            // One click opens the link, and only clicks on the text count, matching the hit test
            // in the editor.
            SingleClick = true;
            StartLinkOnClickingEmptySpace = false;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            TextEditStyle = TextEditStyles.DisableTextEditor;
            // The colour comes from a static member of the shared link interface, so this label
            // matches the other link editors.
            this.LinkColor = IHyperLinkedEditor.HyperLinkForeColor;
            // The handler is attached to the repository item rather than to one control, so it
            // applies to every editor built from these properties.
            KeyDown += RepositoryItemJiraLabelHyperLinkEdit_KeyDown;
        }

        private void RepositoryItemJiraLabelHyperLinkEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Marks Delete as handled so the key cannot clear the read-only label.
                e.Handled = true;
            }
        }

        public override string EditorTypeName
        {
            get { return CUSTOM_EDIT_NAME; }
        }


        /// <summary>
        /// The UserRepositoryItem attribute names this method, and both static constructors call
        /// it. The registration binds the custom view info and painter to the editor name.
        /// </summary>
        public static void RegisterJiraLabelHyperLinkEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CUSTOM_EDIT_NAME, typeof(JiraLabelHyperLinkEdit), typeof(RepositoryItemJiraLabelHyperLinkEdit), typeof(JiraLabelHyperLinkEditViewInfo), new JiraLabelHyperLinkEditPainter(), true, null, typeof(DevExpress.Accessibility.ButtonEditAccessible)));
        }

        public override void Assign(RepositoryItem item)
        {
            // Batching the copy raises one change notification instead of one per copied property.
            BeginUpdate();
            try
            {
                base.Assign(item);
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    [ToolboxItem(true)]
    public class JiraLabelHyperLinkEdit : DevExpress.XtraEditors.HyperLinkEdit, IHyperLinkedEditor
    {

        static JiraLabelHyperLinkEdit()
        {
            RepositoryItemJiraLabelHyperLinkEdit.RegisterJiraLabelHyperLinkEdit();
        }

        /// <summary>
        /// These settings repeat the repository item defaults for instances built without that
        /// item.
        /// </summary>
        public JiraLabelHyperLinkEdit() :
            base()
        {
            // A transparent background lets the label take on the colour of whatever it sits on.
            BackColor = Color.Transparent;
            Properties.SingleClick = true;
            Properties.StartLinkOnClickingEmptySpace = false;
            Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            Properties.LinkColor = IHyperLinkedEditor.HyperLinkForeColor;
        }

        /// <summary>
        /// The as-cast gives null for any other EditValue type. Every member below checks this
        /// property or uses null-propagation on it before touching the node.
        /// </summary>
        private NodeForHyperLinkEdit NodeForJiraEdit
        {
            get { return EditValue as NodeForHyperLinkEdit; }
        }

        public override string Text
        {
            // Text comes only from the node, so any other value type shows as null.
            get { return NodeForJiraEdit?.DisplayText; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemJiraLabelHyperLinkEdit Properties
        {
            get { return base.Properties as RepositoryItemJiraLabelHyperLinkEdit; }
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemJiraLabelHyperLinkEdit.CUSTOM_EDIT_NAME;
            }
        }

        protected override ToolTipControlInfo GetToolTipInfo(Point point)
        {
            try
            {
                // The image test runs first, so where the context image and the text overlap, the
                // image tooltip wins. The point arrives in client coordinates, the same space as
                // both rectangles.
                if (ViewInfo.ContextImageBounds.Contains(point) && NodeForJiraEdit != null)
                {
                    var nodeData = NodeForJiraEdit.NodeData;
                    // The tooltip key joins the owner, this control and its grandparent names so
                    // tooltips stay distinct across similar layouts.
                    return ToolTips.GetToolTipControlInfoForImage(nodeData, $"{ViewInfo?.OwnerEdit?.Name}_{Name}_{ViewInfo?.OwnerEdit?.Parent?.Parent?.Name}");
                }

                if (ViewInfo.TextRectangle.Contains(point) && NodeForJiraEdit != null)
                {
                    // The text tooltip is built from the node alone; the first two arguments are
                    // passed as null.
                    return ToolTips.GetToolTipControlInfo(null, null, NodeForJiraEdit);
                }
            }
            catch
            {
                // ignored
            }

            // A point outside both areas, a null node, or an exception in the checks all fall back
            // to the base tooltip.
            return base.GetToolTipInfo(point);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            try
            {
                // TextRectangle is in client coordinates and MousePosition is in screen
                // coordinates, so the rectangle is converted before the test.
                var rect = RectangleToScreen(ViewInfo.TextRectangle);
                if (NodeForJiraEdit != null && rect.Contains(MousePosition))
                {
                    // Appending and removing only the underline keeps any other font style, unlike
                    // the combo box which rebuilds a Regular font.
                    Properties.Appearance.Font = Properties.Appearance.Font.AppendFontStyle(FontStyle.Underline);
                }
                else
                {
                    // This also runs when the node is null, so clearing EditValue while the
                    // pointer is over the text removes the underline.
                    Properties.Appearance.Font = Properties.Appearance.Font.RemoveFontStyle(FontStyle.Underline);
                }
            }
            catch
            {
                // ignored
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            try
            {
                // Only the underline bit is masked off. For example, a Bold | Underline style
                // becomes Bold.
                Properties.Appearance.Font = new Font(Font, Font.Style & ~FontStyle.Underline);
            }
            catch
            {
                // ignored
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // Cursor.Position is in screen coordinates, hence the RectangleToScreen conversion
                // of the text rectangle below.
                var p = Cursor.Position;
                var rect = ViewInfo.TextRectangle;
                rect = RectangleToScreen(rect);
                // Unlike the combo box, no handler is required; any node value makes the text
                // clickable.
                if (rect.Contains(p) && NodeForJiraEdit != null)
                {
                    switch (e.Button)
                    {
                        case MouseButtons.Left:
                            // The parameter is ignored; the link is opened through the base
                            // editor's ShowBrowser.
                            ClickHyperLink(p);
                            break;
                        case MouseButtons.Right:
                            ShowContextMenu();
                            break;
                    }
                    return;
                }
            }
            catch
            {
                //ignore
            }

            // A click outside the text, a click with no node, or an exception in the hit test goes
            // to normal HyperLinkEdit handling.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// This fulfils IHyperLinkedEditor. Unlike the combo box, the label has no HyperlinkClicked
        /// event, so opening the link never depends on a subscriber.
        /// </summary>
        public void ClickHyperLink(object objectToOpen)
        {
            ShowBrowser();
        }

        public void ShowContextMenu()
        {
            // MousePosition is in screen coordinates; converting it to client coordinates places
            // the menu at the pointer.
            ShowMenu(PointToClient(MousePosition));
        }

        protected override void UpdateMenu()
        {
            // With no node value NodeForJiraEdit is null and open in web is treated as
            // unsupported.
            var isOpenInWebSupported = NodeForJiraEdit != null && (ObjectTypeHelper.GetUISupport(NodeForJiraEdit.NodeData.Type)?.IsOpenInWebSupported ?? false);
            // The non-short-circuit & evaluates both flags, and the item shows only when both are
            // true.
            var isOpenInWebButtonVisible = OpenInPortalProperties.OpenInPortalEnabled & isOpenInWebSupported;
            Menu.Items["Open in Brivitro Portal"].Visible = isOpenInWebButtonVisible;
            base.UpdateMenu();
        }

        protected override DXPopupMenu CreateMenu()
        {
            // The base items are cleared so the menu holds only the four link actions, in the
            // order added. UpdateMenu later hides open in web when it is not available.
            DXPopupMenu topMenu = base.CreateMenu();
            topMenu.Items.Clear();
            DXMenuItem copyTextItem = HyperlinkPopupHelper.GetCopyTextButton(CopyTextHandler);
            DXMenuItem copyLinkItem = HyperlinkPopupHelper.GetCopyLinkButton(CopyLinkHandler);
            DXMenuItem shareLinkItem = HyperlinkPopupHelper.GetShareLinkButton(ShareLinkHandler);
            DXMenuItem openInWebItem = HyperlinkPopupHelper.GetOpenInWebButton(OpenInWebHandler);
            topMenu.Items.Add(copyTextItem);
            topMenu.Items.Add(copyLinkItem);
            topMenu.Items.Add(shareLinkItem);
            topMenu.Items.Add(openInWebItem);

            return topMenu;
        }

        private void CopyTextHandler(object sender, EventArgs e)
        {
            try
            {
                // With no node this passes null, and Clipboard.SetText throws
                // ArgumentNullException for null; the exception is swallowed, so nothing is
                // copied.
                Clipboard.SetText(NodeForJiraEdit?.DisplayText);
            }
            catch (Exception)
            {
                //ignore
            }
        }

        private void CopyLinkHandler(object sender, EventArgs e)
        {
            try
            {
                // A null node gives null NodeData to the link generator; any resulting exception
                // is ignored like a failed clipboard write.
                Clipboard.SetText(UrlProtocolGenerator.CreateLinkToObject(NodeForJiraEdit?.NodeData));
            }
            catch (Exception)
            {
                //ignore
            }
        }

        private void ShareLinkHandler(object sender, EventArgs e)
        {
            try
            {
                // Both arguments can be null when no node is set. A failure here is reported
                // through the general exception handler rather than ignored.
                Forms.BrivitroDesktop.MainForm.ShowLinkFormFromPopup(NodeForJiraEdit?.NodeData, NodeForJiraEdit?.DisplayText);
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while share link:");
            }
        }

        private void OpenInWebHandler(object sender, EventArgs e)
        {
            // This action has no try/catch, so unlike the copy and share actions, an exception
            // from it is not caught here.
            Forms.BrivitroDesktop.MainForm.OpenInWebActionFromPopup(NodeForJiraEdit?.NodeData, NodeForJiraEdit?.DisplayText);
        }

        /// <summary>
        /// The base editor calls this with the pointer in client coordinates. The cursor turns into
        /// a hand only over the linked text of a set node.
        /// </summary>
        protected override void CheckMouseCursorShape(Point pt)
        {
            try
            {
                // pt is in client coordinates, the same space as TextRectangle.
                if (NodeForJiraEdit != null && (ViewInfo as JiraLabelHyperLinkEditViewInfo).LocationOverHyperlinkedText(pt))
                {
                    Cursor = Cursors.Hand; ;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            catch
            {
                // If the checks throw, for example because ViewInfo is not the custom type, the
                // base logic decides the cursor shape.
                base.CheckMouseCursorShape(pt);
            }
        }
    }
}
