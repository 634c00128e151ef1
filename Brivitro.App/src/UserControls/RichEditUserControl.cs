using DevExpress.XtraRichEdit;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Rich text editor for scripts and descriptions: remembers the text it was loaded with and
    /// marks the words of the last search.
    /// </summary>
    public class RichEditUserControl : RichEditControl
    {
        public const string CLRTriggerText = "The script is unavailable for assembly (CLR) triggers.";

        private string originalHtmlText;

        public RichEditUserControl()
            : base()
        {
        }

        /// <summary>
        /// Keeps the current content as the original, so that highlights can be drawn over it and
        /// removed again by restoring it.
        /// </summary>
        public void SetOriginalHtmlText()
        {
            originalHtmlText = HtmlText;
        }

        public void SetCLRTriggerText()
        {
            Text = CLRTriggerText;
        }

        /// <summary>
        /// Restores the original content and gives every occurrence of the words the search
        /// highlight. Returns the number of occurrences.
        /// </summary>
        public int Highlight(IEnumerable<string> words)
        {
            if (originalHtmlText != null)
            {
                HtmlText = originalHtmlText;
            }

            int occurrences = 0;
            foreach (string word in words?.Where(x => !string.IsNullOrEmpty(x)) ?? Enumerable.Empty<string>())
            {
                int index = 0;
                while (index < TextLength && (index = Find(word, index, RichTextBoxFinds.None)) >= 0)
                {
                    SelectionBackColor = Color.Yellow;
                    occurrences++;
                    index += word.Length;
                }
            }

            Select(0, 0);
            return occurrences;
        }

        public void RefreshSkin()
        {
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            Refresh();
        }
    }
}
