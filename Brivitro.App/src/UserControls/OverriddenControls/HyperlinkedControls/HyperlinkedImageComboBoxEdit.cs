/*
 * Turns the image combo box into a hyperlink editor: while it has a value and at least one
 * HyperlinkClicked subscriber, the measured text from its view info acts as a link. Moving the
 * mouse over that text underlines the font and shows a hand cursor. A left click raises
 * HyperlinkClicked with the edit value, and a right click opens a menu to copy the display name,
 * copy or share a link, or open the object on the web. The menu actions turn the value into node
 * data, which only documentation and domain menu objects support. Opening the popup, leaving the
 * control and moving off the text all restore the regular font and cursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.Hyperlinks;
using Brivitro.Model.Data.OtherObjects;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls
{
    [ToolboxItem(true)]
    public class HyperLinkedImageComboBoxEdit : ImageComboBoxEdit, IHyperLinkedEditor
    {
        /// <summary>
        /// True when at least one handler is attached; the painter and the mouse handlers treat the
        /// value as a link only then.
        /// </summary>
        public bool HandlerSet => HyperlinkClicked != null;

        [Browsable(true)]
        public event HyperlinkClickedHandler HyperlinkClicked;

        /// <summary>
        /// Runs once before first use of the type, so the custom repository item is registered
        /// before any instance is created.
        /// </summary>
        static HyperLinkedImageComboBoxEdit()
        {
            RepositoryItemHyperLinkedImageComboBoxEdit.RegisterHyperLinkedImageComboBoxEdit();
        }

        public HyperLinkedImageComboBoxEdit()
        {
            BeforePopup += HyperLinkedImageComboBoxEditBeforePopup;
        }

        /// <summary>
        /// Base handling runs first. Delete then clears the value only while the list is closed,
        /// leaving Delete inside the open popup to the base editor.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            try
            {
                if (!IsPopupOpen && e.KeyCode == Keys.Delete)
                {
                    EditValue = null;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Hides the base Properties with the custom repository item type; the as-cast gives null
        /// if the editor holds another repository item type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemHyperLinkedImageComboBoxEdit Properties => base.Properties as RepositoryItemHyperLinkedImageComboBoxEdit;
        public override string EditorTypeName
        {
            get
            {
                return "HyperLinkedImageComboBoxEdit";
            }
        }
        /// <summary>
        /// Drops any hover underline and hand cursor when the list opens, because the mouse-move
        /// handler makes no changes while the popup is open.
        /// </summary>
        private void HyperLinkedImageComboBoxEditBeforePopup(object sender, EventArgs e)
        {
            RestoreDefaultView();
        }

        public void ClickHyperLink(object objectToOpen)
        {
            HyperlinkClicked?.Invoke(objectToOpen);
        }

        public void ShowContextMenu()
        {
            ShowMenu(PointToClient(MousePosition));
        }

        /// <summary>
        /// Runs before the menu shows. The open-in-web item is visible only when the global
        /// open-in-portal setting is on and the value's object type reports web support; a missing
        /// UI support entry counts as unsupported.
        /// </summary>
        protected override void UpdateMenu()
        {
            // GetNodeData returns null for values that are neither documentation nor domain
            // objects; open-in-web is then not supported.
            var nodeData = GetNodeData();
            var isOpenInWebSupported = nodeData != null && (ObjectTypeHelper.GetUISupport(nodeData.Type)?.IsOpenInWebSupported ?? false);
            var isOpenInWebButtonVisible = OpenInPortalProperties.OpenInPortalEnabled & isOpenInWebSupported;
            Menu.Items["Open in Brivitro Portal"].Visible = isOpenInWebButtonVisible;
            base.UpdateMenu();
        }

        /// <summary>
        /// Replaces every base menu item with the four link actions, in the order copy text, copy
        /// link, share link, open in web.
        /// </summary>
        protected override DXPopupMenu CreateMenu()
        {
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

        /// <summary>
        /// Maps the edit value to node data by its runtime type; any other value, null included,
        /// gives null.
        /// </summary>
        private NodeData GetNodeData()
        {
            return EditValue switch
            {
                Model.Data.Documentations.DocumentationForMenuObject doc => NodeData.Factory.GetDocumentationNodeData(doc.Id, doc.ObjectTypeEnum, doc.DatabaseType,
                    doc.DatabaseClass),
                Model.Data.Domain.DomainForMenuObject domain => NodeData.Factory.GetDomainNodeData(domain.Id, domain.DatabaseClass),
                _ => null
            };
        }

        /// <summary>
        /// Uses the same type switch as GetNodeData and yields an empty string for unsupported
        /// values.
        /// </summary>
        private string GetDisplayName()
        {
            return EditValue switch
            {
                Model.Data.Documentations.DocumentationForMenuObject doc => doc.DisplayName,
                Model.Data.Domain.DomainForMenuObject domain => domain.DisplayName,
                _ => string.Empty
            };
        }

        /// <summary>
        /// Clipboard.SetText rejects an empty string, so for an unsupported value nothing is copied
        /// and the exception is swallowed, as is any clipboard failure.
        /// </summary>
        private void CopyTextHandler(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(GetDisplayName());
            }
            catch (Exception)
            {

                //ignore
            }
        }

        /// <summary>
        /// Copies a generated link to the value's object; any failure, including one caused by null
        /// node data, is ignored.
        /// </summary>
        private void CopyLinkHandler(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(Tools.URLProtocol.UrlProtocolGenerator.CreateLinkToObject(GetNodeData()));
            }
            catch (Exception)
            {

                //ignore
            }
        }

        /// <summary>
        /// Unlike the copy actions, failures here are reported through the general exception
        /// handler.
        /// </summary>
        private void ShareLinkHandler(object sender, EventArgs e)
        {
            try
            {
                Forms.BrivitroDesktop.MainForm.ShowLinkFormFromPopup(GetNodeData(), GetDisplayName());
            }
            catch (Exception exception)
            {

                Tools.Exceptions.GeneralExceptionHandling.Handle(exception, "Error while share link:");
            }
        }

        /// <summary>
        /// Passes the node data and display name to the main form's open-in-web action.
        /// </summary>
        private void OpenInWebHandler(object sender, EventArgs e)
        {
            Forms.BrivitroDesktop.MainForm.OpenInWebActionFromPopup(GetNodeData(), GetDisplayName());
        }

        /// <summary>
        /// Treats a press as a link action only when the list is closed, a value is set and a
        /// handler is attached. Otherwise, or on an exception, the base editor gets the press.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (IsPopupOpen || EditValue == null || !HandlerSet)
                {
                    base.OnMouseDown(e);
                    return;
                }

                // Cursor.Position is in screen coordinates, so the text rectangle is converted
                // from client coordinates before the test.
                var p = Cursor.Position;
                var rect = (ViewInfo as HyperLinkedImageComboBoxEditViewInfo).TextRectangle;
                rect = RectangleToScreen(rect);
                if (rect.Contains(p) && EditValue != null)
                {
                    // Left raises HyperlinkClicked with the value and right opens the menu. Any
                    // other button pressed on the text is swallowed without reaching the base
                    // handler.
                    switch (e.Button)
                    {
                        case MouseButtons.Left:
                            ClickHyperLink(EditValue);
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
            
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Updates the hover look after the base handling. MousePosition is in screen coordinates,
        /// like the converted rectangle, and each pass over the text assigns a new underlined font.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            try
            {
                if (IsPopupOpen || EditValue == null || !HandlerSet)
                {
                    return;
                }

                var rect = (ViewInfo as HyperLinkedImageComboBoxEditViewInfo).TextRectangle;
                rect = RectangleToScreen(rect);
                if (rect.Contains(MousePosition))
                {
                    Properties.Appearance.Font = new Font(Font, FontStyle.Underline);
                    Cursor = Cursors.Hand;
                }
                else
                {
                    RestoreDefaultView();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Skips the reset while the list is open, because BeforePopup already restored the view
        /// when it opened.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (IsPopupOpen)
            {
                return;
            }
            RestoreDefaultView();
        }

        /// <summary>
        /// Resets to a regular font built from the control font and to the default cursor; errors
        /// are ignored so these view changes never throw from the mouse handlers.
        /// </summary>
        private void RestoreDefaultView()
        {
            try
            {
                Properties.Appearance.Font = new Font(Font, FontStyle.Regular);
                Cursor = Cursors.Default;
            }
            catch
            {
                //ignored
            }
        }
    }
}
