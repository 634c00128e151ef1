/*
 * Adds helpers to a tabbed view that find and activate the document hosting the object-info
 * control, hide and re-show floating documents, and choose the document that has focus. Every
 * helper accepts a null view and then does nothing or returns null.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using Brivitro.App.UserControls.ObjectInfo;
using System.Linq;

namespace Brivitro.App.Helpers.Controls
{
    internal static class TabbedViewExtensions
    {
        public static BaseDocument GetInfoDoc(this TabbedView tabbedView)
        {
            // Returns the first document whose control is an ObjectInfoUserControl, or null if
            // there is none.
            return tabbedView?.Documents?.Where(x => x.Control as ObjectInfoUserControl != null)?.FirstOrDefault();
        }

        public static void ActivateInfoDoc(this TabbedView tabbedView)
        {
            BaseDocument infoDoc = tabbedView?.GetInfoDoc();
            if (infoDoc != null)
            {
                tabbedView.Controller.Activate(infoDoc);
            }
        }

        public static void HideFloatingDocuments(this TabbedView tabbedView)
        {
            // This only hides the forms without closing them, so ShowFloatingDocuments can bring
            // them back.
            tabbedView?.FloatDocuments?.ForEach(x => x.Form?.Hide());
        }

        public static void ShowFloatingDocuments(this TabbedView tabbedView)
        {
            if (tabbedView == null || tabbedView.FloatDocuments == null || !tabbedView.FloatDocuments.Any()) return;
            foreach (BaseDocument doc in tabbedView.FloatDocuments.Where(x => x.Form != null))
            {
                // Only documents whose custom control is flagged to be visible are shown again.
                if(doc.GetCustomControl().IsSetToBeVisible)
                doc.Form.Show();
            }
        }

        public static BaseDocument GetFocusedDocument(this TabbedView tabbedView)
        {
            // An active floating document takes priority over the docked active document.
            return tabbedView?.ActiveFloatDocument ?? tabbedView?.ActiveDocument;
        }
    }
}
