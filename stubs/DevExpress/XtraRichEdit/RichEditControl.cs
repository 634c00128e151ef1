// Stand-in for the DevExpress WinForms control suite (XtraRichEdit): the rich-text editor over Windows Forms' RichTextBox.
// Document positions are character offsets into the box's text; tables and images are not kept.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, Doc }


    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }

    /// <summary>Process-wide switches of the rich edit controls.</summary>
    public static class RichEditControlCompatibility
    {
        /// <summary>Whether a table created next to another table is merged into it.</summary>
        public static bool MergeSuccessiveTables { get; set; } = true;
    }

    public interface IRichEditDocumentServer
    {
        Document Document { get; }
        string Text { get; set; }
        string RtfText { get; set; }
        string HtmlText { get; set; }
    }

    public interface IRichEditControl : IRichEditDocumentServer
    {
        RichTextBox TextBox { get; }
    }

    public class RichEditAppearance
    {
        public AppearanceObject Text { get; } = new AppearanceObject();
    }

    public class RichEditBehaviorOptions
    {
        /// <summary>
        /// These switches are stored but never read. A Disabled value therefore does not turn off
        /// copying, pasting or dragging, as it does in DevExpress.
        /// </summary>
        public DocumentCapability Copy { get; set; }
        public DocumentCapability Paste { get; set; }
        public DocumentCapability Cut { get; set; }
        public DocumentCapability Drag { get; set; }
        public DocumentCapability Drop { get; set; }
        public DocumentCapability ShowPopupMenu { get; set; }
        public DocumentCapability Zooming { get; set; }
        public DocumentCapability FontSource { get; set; }
        public bool UseFontSubstitution { get; set; }
    }

    public class RichEditControlOptions
    {
        public RichEditBehaviorOptions Behavior { get; } = new RichEditBehaviorOptions();
        public RichEditHorizontalRulerOptions HorizontalRuler { get; } = new RichEditHorizontalRulerOptions();
        public RichEditHorizontalRulerOptions VerticalRuler { get; } = new RichEditHorizontalRulerOptions();
        public RichEditDocumentCapabilitiesOptions DocumentCapabilities { get; } = new RichEditDocumentCapabilitiesOptions();
    }

    public class RichEditHorizontalRulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    public class RichEditDocumentCapabilitiesOptions
    {
        public DocumentCapability Tables { get; set; }
        public DocumentCapability InlinePictures { get; set; }
        public DocumentCapability Hyperlinks { get; set; }
    }

    public enum RichEditViewType { Simple, Draft, PrintLayout }

    public class RichEditControl : RichTextBox, IRichEditControl, IServiceProvider, DevExpress.Utils.Commands.ICommandAwareControl<DevExpress.XtraRichEdit.Commands.RichEditCommandId>
    {
        private readonly ServiceContainer services = new ServiceContainer();

        /// <summary>The stand-in has no input method editor, so there is nothing to commit.</summary>
        public void CommitImeContent() { }

        /// <summary>Exceptions of commands are not handled by the control.</summary>
        public bool HandleException(Exception e) { return false; }

        public event EventHandler ContentChanged;
        public event EventHandler DocumentLoaded;
        public event HyperlinkClickEventHandler HyperlinkClick;
        /// <summary>
        /// Nothing in this stub calls RaiseHyperlinkClick or RaisePopupMenuShowing, so
        /// HyperlinkClick and PopupMenuShowing never fire. DevExpress raises PopupMenuShowing
        /// before its context menu opens.
        /// </summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public RichEditControl()
        {
            Document = new Document(this);
            services.AddService(typeof(IRichEditCommandFactoryService), new RichEditCommandFactoryService(this));
        }

        public Document Document { get; }
        public RichTextBox TextBox { get { return this; } }
        public RichEditAppearance Appearance { get; } = new RichEditAppearance();
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        /// <summary>
        /// This value is only stored: the view type, like the ruler visibility, never changes how
        /// the text is shown here.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }
        public DevExpress.XtraBars.BarManager MenuManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public DevExpress.XtraRichEdit.API.Layout.DocumentLayout DocumentLayout { get { return new DevExpress.XtraRichEdit.API.Layout.DocumentLayout(this); } }

        public string RtfText { get { return Rtf; } set { Rtf = value; } }

        /// <summary>The text as simple HTML (one paragraph a line); setting it keeps the text and drops the tags.</summary>
        public string HtmlText
        {
            get { return RichEditHtml.FromText(Text); }
            set { Text = RichEditHtml.ToText(value); }
        }

        public T GetService<T>() where T : class { return (T)services.GetService(typeof(T)); }
        public new object GetService(Type serviceType) { return services.GetService(serviceType); }
        public void AddService(Type serviceType, object service) { services.AddService(serviceType, service); }
        public void RemoveService(Type serviceType) { services.RemoveService(serviceType); }
        public T ReplaceService<T>(T service) where T : class { T old = GetService<T>(); RemoveService(typeof(T)); AddService(typeof(T), service); return old; }

        public void CreateNewDocument() { Clear(); }
        /// <summary>
        /// Any extension other than .rtf is read as plain text, so a .docx or .html file loads as
        /// its raw content. DevExpress picks the format from the extension.
        /// </summary>
        public void LoadDocument(string path) { LoadFile(path, Path.GetExtension(path).Equals(".rtf", StringComparison.OrdinalIgnoreCase) ? RichTextBoxStreamType.RichText : RichTextBoxStreamType.PlainText); DocumentLoaded?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Every format other than Rtf is written as plain text. DevExpress writes the requested
        /// format.
        /// </summary>
        public void SaveDocument(string path, DocumentFormat format) { SaveFile(path, format == DocumentFormat.Rtf ? RichTextBoxStreamType.RichText : RichTextBoxStreamType.PlainText); }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ContentChanged?.Invoke(this, e);
        }

        protected virtual void RaiseHyperlinkClick(HyperlinkClickEventArgs e) { HyperlinkClick?.Invoke(this, e); }

        protected virtual void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) { PopupMenuShowing?.Invoke(this, e); }

        object IServiceProvider.GetService(Type serviceType) { return services.GetService(serviceType); }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DevExpress.XtraRichEdit.Menu.RichEditPopupMenu menu) { Menu = menu; }
        public DevExpress.XtraRichEdit.Menu.RichEditPopupMenu Menu { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>A document without a visible control, kept in a RichTextBox of its own.</summary>
    public class RichEditDocumentServer : IRichEditDocumentServer, IDisposable
    {
        private readonly RichEditControl box = new RichEditControl();

        public Document Document { get { return box.Document; } }
        public string Text { get { return box.Text; } set { box.Text = value; } }
        public string RtfText { get { return box.RtfText; } set { box.RtfText = value; } }
        public string HtmlText { get { return box.HtmlText; } set { box.HtmlText = value; } }
        public void CreateNewDocument() { box.Clear(); }
        public void Dispose() { box.Dispose(); }
    }

    internal static class RichEditHtml
    {
        public static string FromText(string text)
        {
            string[] lines = (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
            return "<html><body>" + string.Concat(Array.ConvertAll(lines, l => "<p>" + WebUtility.HtmlEncode(l) + "</p>")) + "</body></html>";
        }

        public static string ToText(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }
            string text = Regex.Replace(html, @"<\s*(br|/p|/div|/li|/tr|/h\d)\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<head.*?</head>|<style.*?</style>|<script.*?</script>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, "<[^>]+>", string.Empty);
            return WebUtility.HtmlDecode(text).TrimEnd('\n');
        }
    }
}

namespace DevExpress.XtraRichEdit.Menu
{
    public class RichEditPopupMenu : DevExpress.Utils.Menu.DXPopupMenu { }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentPosition : IComparable<DocumentPosition>
    {
        public DocumentPosition(int position) { this.position = position; }
        private readonly int position;
        public int ToInt() { return position; }
        int IntValue { get { return ToInt(); } }
        public int CompareTo(DocumentPosition other) { return ToInt().CompareTo(other?.ToInt() ?? 0); }
        public override string ToString() { return ToInt().ToString(); }
        public static DocumentPosition operator +(DocumentPosition a, int offset) { return new DocumentPosition(a.ToInt() + offset); }
        public static DocumentPosition operator -(DocumentPosition a, int offset) { return new DocumentPosition(a.ToInt() - offset); }
        public static bool operator <(DocumentPosition a, DocumentPosition b) { return a.ToInt() < b.ToInt(); }
        public static bool operator >(DocumentPosition a, DocumentPosition b) { return a.ToInt() > b.ToInt(); }
        public static bool operator <=(DocumentPosition a, DocumentPosition b) { return a.ToInt() <= b.ToInt(); }
        public static bool operator >=(DocumentPosition a, DocumentPosition b) { return a.ToInt() >= b.ToInt(); }
    }

    public class DocumentRange
    {
        public DocumentRange(int start, int length) { Start = new DocumentPosition(start); End = new DocumentPosition(start + length); Length = length; }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
        public int Length { get; }
        public bool Contains(DocumentPosition position) { return position != null && position.ToInt() >= Start.ToInt() && position.ToInt() <= End.ToInt(); }
        /// <summary>
        /// Gives null in this stub. DevExpress returns the document part that holds the range.
        /// </summary>
        public SubDocument BeginUpdateDocument() { return null; }
        public void EndUpdateDocument(SubDocument document) { }
    }

    public class CharacterPropertiesBase
    {
        public string FontName { get; set; }
        public float? FontSize { get; set; }
        public bool? Bold { get; set; }
        public bool? Italic { get; set; }
        public Color? ForeColor { get; set; }
        public Color? BackColor { get; set; }
        public bool? Subscript { get; set; }
        public bool? Superscript { get; set; }
        public Color? HighlightColor { get; set; }
        public Color? UnderlineColor { get; set; }
        public void Reset() { FontName = null; FontSize = null; Bold = null; Italic = null; ForeColor = null; BackColor = null; Subscript = null; Superscript = null; }
    }

    public class CharacterProperties : CharacterPropertiesBase { }

    public class ParagraphProperties
    {
        public Color? BackColor { get; set; }
        public ParagraphAlignment? Alignment { get; set; }
        public float? LineSpacing { get; set; }
        public float? LeftIndent { get; set; }
        public float? FirstLineIndent { get; set; }
        public float? SpacingBefore { get; set; }
        public float? SpacingAfter { get; set; }
        public void Reset() { Alignment = null; LeftIndent = null; FirstLineIndent = null; SpacingBefore = null; SpacingAfter = null; }
    }

    public enum ParagraphAlignment { Left, Right, Center, Justify }

    public class Paragraph
    {
        public Paragraph(DocumentRange range, int index) { Range = range; Index = index; }
        public DocumentRange Range { get; }
        public int Index { get; }
        /// <summary>
        /// Setting this only stores the value. The text's alignment does not change, as it would in
        /// DevExpress.
        /// </summary>
        public ParagraphAlignment Alignment { get; set; }
        /// <summary>
        /// Always false in this stub, even for list text, unlike DevExpress.
        /// </summary>
        public bool IsInList { get { return false; } }
        public int ListIndex { get; set; } = -1;
    }

    public class ParagraphCollection : List<Paragraph>
    {
        public Paragraph Get(DocumentPosition position) { return Find(p => p.Range.Contains(position)); }
        public IList<Paragraph> Get(DocumentRange range) { return FindAll(p => p.Range.End.ToInt() >= range.Start.ToInt() && p.Range.Start.ToInt() <= range.End.ToInt()); }
        /// <summary>
        /// Both overloads do nothing here. DevExpress removes the list numbering from the given
        /// paragraphs.
        /// </summary>
        public void RemoveNumberingFromParagraphs(IEnumerable<Paragraph> paragraphs) { }
        public void RemoveNumberingFromParagraphs(DocumentRange range) { }
    }

    public enum WidthType { None, Auto, Fixed, FiftiethsOfPercent }

    public enum AutoFitBehaviorType { AutoFitToContents, AutoFitToWindow, FixedColumnWidth }

    public class TableCell
    {
        public DocumentRange Range { get; set; }
        public DocumentRange ContentRange { get; set; }
        public float PreferredWidth { get; set; }
        public WidthType PreferredWidthType { get; set; }
        public Color BackgroundColor { get; set; }
        public int Index { get; set; }
    }

    public class TableRow
    {
        public List<TableCell> Cells { get; } = new List<TableCell>();
    }

    public enum TableBorderLineStyle { None, Single, Thick, Double, Dotted, Dashed }

    public enum TableLayoutType { Autofit, Fixed }

    public class TableBorder
    {
        public TableBorderLineStyle LineStyle { get; set; } = TableBorderLineStyle.Single;
        public Color LineColor { get; set; }
        public float LineThickness { get; set; }
    }

    public class TableBorders
    {
        public TableBorder Left { get; } = new TableBorder();
        public TableBorder Right { get; } = new TableBorder();
        public TableBorder Top { get; } = new TableBorder();
        public TableBorder Bottom { get; } = new TableBorder();
        public TableBorder InsideHorizontalBorder { get; } = new TableBorder();
        public TableBorder InsideVerticalBorder { get; } = new TableBorder();
    }

    public class Table
    {
        public DocumentRange Range { get; set; }
        public TableBorders Borders { get; } = new TableBorders();
        public TableLayoutType TableLayout { get; set; }
        public WidthType PreferredWidthType { get; set; }
        public float PreferredWidth { get; set; }
        public float Indent { get; set; }
        public TableCell Cell(int row, int column) { return this[row, column]; }
        public TableRowCollection Rows { get; } = new TableRowCollection();
        public TableCell this[int row, int column] { get { return Rows[row].Cells[column]; } }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void ForEachCell(Action<TableCell, int, int> action) { for (int r = 0; r < Rows.Count; r++) { for (int c = 0; c < Rows[r].Cells.Count; c++) { action(Rows[r].Cells[c], r, c); } } }
    }

    /// <summary>Tables are not kept by the stand-in; the list stays empty.</summary>
    public class TableCollection : List<Table>
    {
        public Table Create(DocumentPosition position, int rowCount, int columnCount) { return Create(position, rowCount, columnCount, AutoFitBehaviorType.AutoFitToWindow); }
        /// <summary>
        /// The table is only added to this list. The text is unchanged and the table's range has
        /// zero length, whereas DevExpress inserts the table into the document at the position.
        /// </summary>
        public Table Create(DocumentPosition position, int rowCount, int columnCount, AutoFitBehaviorType autoFit)
        {
            Table table = new Table { Range = new DocumentRange(position.ToInt(), 0) };
            for (int r = 0; r < rowCount; r++)
            {
                TableRow row = new TableRow();
                for (int c = 0; c < columnCount; c++)
                {
                    row.Cells.Add(new TableCell { Index = c, Range = table.Range, ContentRange = table.Range });
                }
                table.Rows.Add(row);
            }
            Add(table);
            return table;
        }
        public IList<Table> Get(DocumentRange range) { return FindAll(t => range.Contains(t.Range.Start) || t.Range.Contains(range.Start)); }
    }

    /// <summary>The rows of a table; First and Last are null for a table without rows.</summary>
    public class TableRowCollection : List<TableRow>
    {
        public TableRow First { get { return Count > 0 ? this[0] : null; } }
        public TableRow Last { get { return Count > 0 ? this[Count - 1] : null; } }
    }

    public class DocumentImage
    {
        public DocumentRange Range { get; set; }
        public DevExpress.Office.Utils.OfficeImage Image { get; set; }
        public SizeF Size { get; set; }
    }

    public class DocumentImageCollection : List<DocumentImage>
    {
        /// <summary>
        /// Only records the image with a one-character range. The text gets no picture, unlike
        /// DevExpress, which inserts an inline picture at the position.
        /// </summary>
        public DocumentImage Insert(DocumentPosition position, Image image) { DocumentImage item = new DocumentImage { Range = new DocumentRange(position.ToInt(), 1), Image = image, Size = image?.Size ?? SizeF.Empty }; Add(item); return item; }
        public IList<DocumentImage> Get(DocumentRange range) { return FindAll(i => range.Contains(i.Range.Start)); }
    }

    public enum InsertOptions { KeepSourceFormatting, MatchDestinationFormatting, KeepTextOnly }

    /// <summary>A part of a document (the stand-in has only the main part).</summary>
    public class SubDocument
    {
        private readonly RichTextBox box;
        private int updateCount;

        public SubDocument(RichTextBox box) { this.box = box; }

        public DocumentRange Range { get { return new DocumentRange(0, box.TextLength); } }
        public TableCollection Tables { get; } = new TableCollection();
        public DocumentImageCollection Images { get; } = new DocumentImageCollection();
        public string Text { get { return box.Text; } set { box.Text = value; } }

        public ParagraphCollection Paragraphs
        {
            get
            {
                ParagraphCollection paragraphs = new ParagraphCollection();
                string text = box.Text;
                int start = 0;
                // Each range ends before its '\n', so the paragraph mark lies outside it, unlike
                // DevExpress, where a paragraph's range includes its mark. The whole collection is
                // rebuilt from the text on every read.
                for (int i = 0; i <= text.Length; i++)
                {
                    if (i == text.Length || text[i] == '\n')
                    {
                        paragraphs.Add(new Paragraph(new DocumentRange(start, i - start), paragraphs.Count));
                        start = i + 1;
                    }
                }
                return paragraphs;
            }
        }

        public DocumentRange CreateRange(int start, int length) { return new DocumentRange(Clamp(start), Math.Max(0, Math.Min(length, box.TextLength - Clamp(start)))); }
        public DocumentRange CreateRange(DocumentPosition start, int length) { return CreateRange(start.ToInt(), length); }
        public DocumentPosition CreatePosition(int position) { return new DocumentPosition(Clamp(position)); }

        public string GetText(DocumentRange range) { return range == null ? string.Empty : box.Text.Substring(Clamp(range.Start.ToInt()), Math.Min(range.Length, box.TextLength - Clamp(range.Start.ToInt()))); }
        /// <summary>
        /// Selecting the range moves the box's selection and caret as a side effect, which
        /// DevExpress's GetRtfText does not do.
        /// </summary>
        public string GetRtfText(DocumentRange range) { box.Select(range.Start.ToInt(), range.Length); return box.SelectedRtf; }
        /// <summary>The RTF of the range; the text box writes lists one way only, so the options change nothing.</summary>
        public string GetRtfText(DocumentRange range, DevExpress.XtraRichEdit.Export.RtfDocumentExporterOptions options) { return GetRtfText(range); }
        /// <summary>
        /// The provider is ignored and only plain text is exported, without any formatting.
        /// </summary>
        public string GetHtmlText(DocumentRange range, object provider) { return RichEditHtml.FromText(GetText(range)); }

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int at = Clamp(position.ToInt());
            box.Select(at, 0);
            box.SelectedText = text ?? string.Empty;
            return new DocumentRange(at, (text ?? string.Empty).Length);
        }

        public DocumentRange AppendText(string text) { return InsertText(new DocumentPosition(box.TextLength), text); }

        public DocumentRange InsertRtfText(DocumentPosition position, string rtf)
        {
            int at = Clamp(position.ToInt());
            int before = box.TextLength;
            box.Select(at, 0);
            box.SelectedRtf = rtf ?? string.Empty;
            return new DocumentRange(at, box.TextLength - before);
        }

        /// <summary>Inserts rich text; with KeepTextOnly only its plain text goes in.</summary>
        public DocumentRange InsertRtfText(DocumentPosition position, string rtf, InsertOptions options)
        {
            if (options != InsertOptions.KeepTextOnly)
            {
                return InsertRtfText(position, rtf);
            }
            using (RichTextBox converter = new RichTextBox())
            {
                converter.Rtf = rtf ?? string.Empty;
                return InsertText(position, converter.Text);
            }
        }

        public DocumentRange AppendRtfText(string rtf) { return InsertRtfText(new DocumentPosition(box.TextLength), rtf); }
        public DocumentRange InsertHtmlText(DocumentPosition position, string html) { return InsertText(position, RichEditHtml.ToText(html)); }

        public DocumentRange InsertDocumentContent(DocumentPosition position, string content, DocumentFormat format)
        {
            return format == DocumentFormat.Rtf ? InsertRtfText(position, content) : format == DocumentFormat.Html ? InsertHtmlText(position, content) : InsertText(position, content);
        }

        public DocumentRange InsertDocumentContent(DocumentPosition position, DocumentRange source) { return InsertText(position, GetText(source)); }
        /// <summary>
        /// The options are ignored and the source goes in as plain text, so formatting is lost
        /// whichever InsertOptions value is given.
        /// </summary>
        public DocumentRange InsertDocumentContent(DocumentPosition position, DocumentRange source, InsertOptions options) { return InsertDocumentContent(position, source); }

        public void Delete(DocumentRange range)
        {
            box.Select(Clamp(range.Start.ToInt()), range.Length);
            box.SelectedText = string.Empty;
        }

        public void Replace(DocumentRange range, string text)
        {
            box.Select(Clamp(range.Start.ToInt()), range.Length);
            box.SelectedText = text ?? string.Empty;
        }

        public DocumentRange[] FindAll(string text, SearchOptions options)
        {
            List<DocumentRange> found = new List<DocumentRange>();
            if (string.IsNullOrEmpty(text))
            {
                return found.ToArray();
            }
            // Only CaseSensitive is honoured and WholeWord is ignored, so a search for "cat" also
            // matches inside "concatenate", unlike DevExpress.
            StringComparison comparison = (options & SearchOptions.CaseSensitive) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int i = box.Text.IndexOf(text, comparison); i >= 0; i = box.Text.IndexOf(text, i + text.Length, comparison))
            {
                found.Add(new DocumentRange(i, text.Length));
            }
            return found.ToArray();
        }

        public DocumentRange[] FindAll(Regex regex) { List<DocumentRange> found = new List<DocumentRange>(); foreach (Match m in regex.Matches(box.Text)) { found.Add(new DocumentRange(m.Index, m.Length)); } return found.ToArray(); }
        public DocumentRange[] FindAll(Regex regex, DocumentRange range) { return Array.FindAll(FindAll(regex), r => r.Start.ToInt() >= range.Start.ToInt() && r.End.ToInt() <= range.End.ToInt()); }

        /// <summary>
        /// The returned properties are not linked to the range, and EndUpdateCharacters ignores
        /// them. Changes made between the two calls are never applied, unlike DevExpress, and the
        /// same holds for the paragraph pair below.
        /// </summary>
        public CharacterProperties BeginUpdateCharacters(DocumentRange range) { return new CharacterProperties(); }
        public void EndUpdateCharacters(CharacterProperties properties) { }
        public ParagraphProperties BeginUpdateParagraphs(DocumentRange range) { return new ParagraphProperties(); }
        public void EndUpdateParagraphs(ParagraphProperties properties) { }

        public void BeginUpdate() { if (updateCount++ == 0) { box.SuspendLayout(); } }
        public void EndUpdate() { if (updateCount > 0 && --updateCount == 0) { box.ResumeLayout(); } }

        protected int Clamp(int position) { return Math.Max(0, Math.Min(position, box.TextLength)); }
        protected RichTextBox Box { get { return box; } }
    }

    [Flags]
    public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }

    public class Document : SubDocument
    {
        public Document(RichTextBox box) : base(box) { }

        public DocumentRange Selection
        {
            get { return new DocumentRange(Box.SelectionStart, Box.SelectionLength); }
            set { if (value != null) { Box.Select(Clamp(value.Start.ToInt()), value.Length); } }
        }

        public DocumentPosition CaretPosition
        {
            get { return new DocumentPosition(Box.SelectionStart); }
            set { if (value != null) { Box.Select(Clamp(value.ToInt()), 0); } }
        }

        public SubDocument Parent { get { return null; } }
        /// <summary>
        /// Changing these defaults has no effect on the text in this stub.
        /// </summary>
        public CharacterProperties DefaultCharacterProperties { get; } = new CharacterProperties();
        public ParagraphProperties DefaultParagraphProperties { get; } = new ParagraphProperties();
        public string RtfText { get { return Box.Rtf; } set { Box.Rtf = value; } }
        public string HtmlText { get { return RichEditHtml.FromText(Box.Text); } set { Box.Text = RichEditHtml.ToText(value); } }
    }
}

namespace DevExpress.XtraRichEdit.API.Layout
{
    public enum LayoutType { Page, PageArea, Column, Row, PlainTextBox, Table, TableRow, TableCell }

    public class RangedLayoutElementBase
    {
        public DevExpress.XtraRichEdit.API.Native.DocumentRange Range { get; set; }
        public Rectangle Bounds { get; set; }
        public LayoutType Type { get; set; }
        public RangedLayoutElementBase Parent { get; set; }
        public T GetParentByType<T>() where T : RangedLayoutElementBase { for (RangedLayoutElementBase e = Parent; e != null; e = e.Parent) { if (e is T t) { return t; } } return null; }
    }

    public class LayoutPage : RangedLayoutElementBase
    {
        public int Index { get; set; }
    }

    /// <summary>A point on a layout page.</summary>
    public class PageLayoutPosition
    {
        public PageLayoutPosition(int pageIndex, Point position) { PageIndex = pageIndex; Position = position; }
        public int PageIndex { get; }
        public Point Position { get; }
    }

    public class RichEditHitTestResult
    {
        public RichEditHitTestResult(RangedLayoutElementBase layoutElement) { LayoutElement = layoutElement; }
        public RangedLayoutElementBase LayoutElement { get; }
    }

    /// <summary>Finds the layout element under a point of a page; the stand-in's only element is the page itself.</summary>
    public class HitTestManager
    {
        private readonly DocumentLayout layout;

        public HitTestManager(DocumentLayout layout) { this.layout = layout; }

        public RichEditHitTestResult HitTest(LayoutPage page, Point point)
        {
            return page != null && page.Bounds.Contains(point) ? new RichEditHitTestResult(page) : null;
        }
    }

    public class LayoutTable : RangedLayoutElementBase
    {
        public DevExpress.XtraRichEdit.API.Native.Table NativeTable { get; set; }
    }

    /// <summary>The stand-in has no page layout: every position is on one page, the control's client area.</summary>
    public class DocumentLayout
    {
        private readonly RichEditControl control;

        public DocumentLayout(RichEditControl control) { this.control = control; }

        public int GetPageCount() { return 1; }
        public LayoutPage GetPage(int pageIndex) { return pageIndex == 0 ? new LayoutPage { Range = control.Document.Range, Bounds = control.ClientRectangle, Type = LayoutType.Page } : null; }
        public T GetElement<T>(DevExpress.XtraRichEdit.API.Native.DocumentPosition position) where T : RangedLayoutElementBase { return GetElement(position, typeof(T)) as T; }

        /// <summary>
        /// Only a page can be found here. Asking for a row, a table or any other element type gives
        /// null.
        /// </summary>
        public RangedLayoutElementBase GetElement(DevExpress.XtraRichEdit.API.Native.DocumentPosition position, Type type)
        {
            if (type == typeof(LayoutPage) || type == typeof(RangedLayoutElementBase))
            {
                return GetPage(0);
            }
            return null;
        }
    }
}
