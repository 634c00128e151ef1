/*
 * Extension methods for DevExpress tabbed-view documents that report whether a document is shown,
 * active or focused, show or hide it, and read the screen bounds of its tab header text.
 * Visibility decisions apply only when the document's manager uses a TabbedView. Hiding and
 * showing set the IsSetToBeVisible flag on the hosted control, and later hide calls read that flag
 * across the whole group, so it is shared state between calls. Header bounds come from non-public
 * properties read by reflection, and any failure yields null.
 */
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using Brivitro.App.UserControls.Base;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Brivitro.App.Helpers.Controls
{
    static class BaseDocumentExtensions
    {
        /// <summary>
        /// True for a floating document or the selected tab of its group, and false for
        /// non-Document instances or for views other than TabbedView.
        /// </summary>
        public static bool IsVisibleToUser(this BaseDocument doc)
        {
            var documentView = doc as Document;
            if (documentView == null)
                return false;

            if (doc?.Manager?.View is TabbedView tabbedView)
            {
                if (doc.IsFloating || documentView?.Parent?.SelectedDocument == documentView)
                    return true;
            }
            return false;
        }

        public static ControlForTabbedView GetCustomControl(this BaseDocument doc)
        {
            return doc?.Control as ControlForTabbedView;
        }

        public static void HideOrShowDocument(this BaseDocument doc, bool documentVisible)
        {
            var documentView = doc as Document;
            ControlForTabbedView customControl = documentView?.GetCustomControl();

            var documentGroup = documentView?.Parent;
            // Nothing happens unless the document is a Document in a TabbedView whose control is a
            // ControlForTabbedView.
            if (documentView == null || doc?.Manager?.View is TabbedView == false || customControl == null)
                return;

            if (documentVisible)
            {
                // The flag is set before the form or group changes, so later group checks see this
                // document's new state.
                customControl.IsSetToBeVisible = true;
                if (documentView.IsFloating)
                {
                    documentView?.Form?.Show();
                }
                else
                {
                    if (documentGroup != null)
                        documentGroup.Visible = true;
                }
            }
            else
            {
                customControl.IsSetToBeVisible = false;
                if (documentView.IsFloating)
                {
                    documentView?.Form?.Hide();
                }
                else
                {
                    // The group is hidden only when every sibling is marked hidden. With two tabs,
                    // hiding the first leaves the group up and hiding the second hides it. A
                    // sibling without a ControlForTabbedView gives null, not false, so it keeps
                    // the group visible.
                    if (documentGroup?.Items?.All(y => y?.GetCustomControl()?.IsSetToBeVisible == false) == true)
                    {
                        documentGroup.Visible = false;
                    }
                }
            }
        }

        public static bool CanShowRibbonButtons(this BaseDocument doc)
        {
            if (doc == null)
                return false;

            // Only the active document that is docked qualifies, and a floating one never does.
            if ((doc.Manager?.View as TabbedView)?.ActiveDocument == doc && !doc.IsFloating)
                return true;

            return false;
        }

        public static bool IsFocused(this BaseDocument doc)
        {
            var activeTabbedView = doc?.Manager?.View as DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView;
            // A focused floating document takes precedence over the docked active document.
            BaseDocument activeDocument = activeTabbedView?.ActiveFloatDocument;
            if (activeDocument == null)
                activeDocument = activeTabbedView?.ActiveDocument;
            return activeDocument == doc;
        }

        public static Rectangle? GetHeaderTextBounds(this BaseDocument doc)
        {
            try
            {
                var docView = doc.Manager?.View as TabbedView;
                // The chain walks from the document's non-public Info to its tab control, the
                // control's view info, the header info and finally the visible page infos.
                var info = doc.GetType().GetProperty("Info",
                                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).
                             GetValue(doc, null);
                info = info.GetType().GetProperty("DevExpress.XtraTab.IXtraTabPage.TabControl",
                                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).
                                   GetValue(info, null);
                info = info.GetType().GetProperty("DevExpress.XtraTab.IXtraTab.ViewInfo",
                               System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).
                                   GetValue(info, null);
                info = info.GetType().GetProperty("HeaderInfo").
                                   GetValue(info, null);
                info = info.GetType().GetProperty("VisiblePages").
                                   GetValue(info, null);

                DevExpress.XtraTab.ViewInfo.PageViewInfoCollection infoCol = (DevExpress.XtraTab.ViewInfo.PageViewInfoCollection)info;
                // The document's position in the view's Documents list selects the entry in the
                // visible page infos.
                var theOtherDocIndex = docView.Documents.IndexOf(doc);
                return infoCol[theOtherDocIndex].Text;
            }
            catch { }
            // Reached when any reflection step, cast or index lookup throws, for example on a null
            // property value.
            return null;
        }
    }
}
