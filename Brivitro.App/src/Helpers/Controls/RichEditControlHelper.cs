/*
 * Extension that returns the control's HTML with Calibri and Times New Roman font-family
 * declarations rewritten to Segoe UI, or an empty string when the control is null.
 */
using DevExpress.XtraRichEdit;
using System;

namespace Brivitro.App.Helpers.Controls
{
    public static class RichEditControlHelper
    {
        public static string GetHtmlTextWithFixedFonts(this RichEditControl richEditControl)
        {
            if (richEditControl is null)
                return String.Empty;

            return richEditControl.HtmlText.Replace(@"font-family:Calibri;", @"font-family:'Segoe UI';").Replace(@"font-family:'Times New Roman';", @"font-family:'Segoe UI';");
        }
    }
}
