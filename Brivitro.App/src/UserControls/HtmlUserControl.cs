using Brivitro.App.Helpers.Controls;
using Brivitro.App.UserControls.OverriddenControls.RichEditControlWithPasteAwareness;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Description editor: an HTML rich-edit box with code blocks, search highlighting and
    /// tracking of whether the user changed the text.
    /// </summary>
    public class HtmlUserControl : UserControl
    {
        private readonly RichEditControlWithPasteAwareness richEditControl;
        private string originalHtmlText;
        private bool isChanged;

        public HtmlUserControl()
        {
            richEditControl = new RichEditControlWithPasteAwareness
            {
                Dock = DockStyle.Fill,
                Name = "richEditControl"
            };
            richEditControl.ContentChanged += RichEditControl_ContentChanged;
            richEditControl.GotFocus += (s, e) => IsEditorFocused?.Invoke(this, EventArgs.Empty);
            richEditControl.LostFocus += (s, e) => ProgressValueChanged?.Invoke(this, EventArgs.Empty);
            Controls.Add(richEditControl);
            CodeBlocks = new RichEditCodeBlocksCollection(richEditControl, richEditControl.DocumentLayout);
        }

        /// <summary>
        /// Raised when the user changes the content while the control listens.
        /// </summary>
        public event EventHandler ContentChangedEvent;

        /// <summary>
        /// Raised when the description's fill state may have changed, so the panel redraws its
        /// progress colouring.
        /// </summary>
        public event EventHandler ProgressValueChanged;

        public event EventHandler IsEditorFocused;

        public RichEditControlWithPasteAwareness RichEditControl => richEditControl;

        public RichEditCodeBlocksCollection CodeBlocks { get; }

        public HtmlUserControlObjectInfo TableObject { get; set; } = new HtmlUserControlObjectInfo();

        public SplashScreenManager SplashScreenManager { get; set; }

        /// <summary>
        /// When false, content changes are not reported (used while the control is being filled).
        /// </summary>
        public bool CanListen { get; set; } = true;

        /// <summary>
        /// Words of the current search, used by <see cref="Highlight"/>.
        /// </summary>
        public IEnumerable<string> SearchWords { get; set; }

        public bool IsChanged => isChanged;

        public int OccurrencesCount { get; private set; }

        public string Occurrences => OccurrencesCount > 0 ? $"({OccurrencesCount})" : string.Empty;

        public string HtmlText
        {
            get { return richEditControl.HtmlText; }
            set
            {
                bool canListen = CanListen;
                CanListen = false;
                richEditControl.HtmlText = value;
                CodeBlocks.FindBlocks();
                CanListen = canListen;
            }
        }

        public string PlainText => richEditControl.Text;

        /// <summary>
        /// The text searched for occurrences: the plain text on one line.
        /// </summary>
        public string PlainTextForSearch => Regex.Replace(PlainText ?? string.Empty, @"\s+", " ");

        public void SetHtmlTextAsOriginal()
        {
            originalHtmlText = HtmlText;
            isChanged = false;
        }

        public void SetNotChanged()
        {
            isChanged = false;
        }

        public void ClearHistoryObjects()
        {
            TableObject = new HtmlUserControlObjectInfo();
        }

        /// <summary>
        /// Marks the search words in the text; true when at least one was found.
        /// </summary>
        public bool Highlight()
        {
            OccurrencesCount = 0;
            bool canListen = CanListen;
            CanListen = false;
            foreach (string word in SearchWords?.Where(x => !string.IsNullOrEmpty(x)) ?? Enumerable.Empty<string>())
            {
                int index = 0;
                while (index < richEditControl.TextLength && (index = richEditControl.Find(word, index, RichTextBoxFinds.None)) >= 0)
                {
                    richEditControl.SelectionBackColor = System.Drawing.Color.Yellow;
                    OccurrencesCount++;
                    index += word.Length;
                }
            }

            richEditControl.Select(0, 0);
            CanListen = canListen;
            return OccurrencesCount > 0;
        }

        /// <summary>
        /// Removes the marks by restoring the text as it was before highlighting.
        /// </summary>
        public void ClearHighlights()
        {
            OccurrencesCount = 0;
            if (originalHtmlText != null)
            {
                bool changed = isChanged;
                HtmlText = originalHtmlText;
                isChanged = changed;
            }
        }

        /// <summary>
        /// Runs the find dialog action when the editor has the focus; true when it did.
        /// </summary>
        public bool PerformFindActionIfFocused()
        {
            if (!richEditControl.Focused)
            {
                return false;
            }

            return Highlight();
        }

        public RichEditCodeBlock GetCurrentBlock()
        {
            return CodeBlocks.GetCodeBlocks(richEditControl.Document.Selection, richEditControl.Document.CaretPosition).FirstOrDefault();
        }

        public DocumentRange GetCurrentBlockRange()
        {
            return GetCurrentBlock()?.GetRange();
        }

        public bool IsInCodeBlock()
        {
            return GetCurrentBlock() != null;
        }

        /// <summary>
        /// True when the selection touches a table that is not a code block.
        /// </summary>
        public bool IsIntersectingLayoutTable()
        {
            DocumentRange selection = richEditControl.Document.Selection;
            HashSet<Table> codeBlockTables = new HashSet<Table>(CodeBlocks.Select(x => x.Table));
            return richEditControl.Document.Tables
                .Where(x => !codeBlockTables.Contains(x))
                .Any(x => x.Range.Start.ToInt() <= selection.End.ToInt() && x.Range.End.ToInt() >= selection.Start.ToInt());
        }

        private void RichEditControl_ContentChanged(object sender, EventArgs e)
        {
            if (!CanListen)
            {
                return;
            }

            isChanged = true;
            ContentChangedEvent?.Invoke(this, e);
            ProgressValueChanged?.Invoke(this, e);
        }
    }
}
