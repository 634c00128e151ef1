// Stand-in for the DevExpress WinForms control suite (DevExpress.Office, XtraRichEdit export/layout helpers): units,
// clipboard formats, paste sources and export options used with the rich-text editor.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.Office.Utils
{
    /// <summary>A picture held by a document; NativeImage is the picture itself.</summary>
    public class OfficeImage
    {
        public OfficeImage(System.Drawing.Image nativeImage) { NativeImage = nativeImage; }
        public System.Drawing.Image NativeImage { get; }
        public System.Drawing.Size Size { get { return NativeImage?.Size ?? System.Drawing.Size.Empty; } }
        public static implicit operator OfficeImage(System.Drawing.Image image) { return image == null ? null : new OfficeImage(image); }
    }

    /// <summary>Document units are twips (1/1440 inch), as in the suite's default unit.</summary>
    public static class Units
    {
        /// <summary>
        /// This stub counts 1440 document units per inch, as twips, in every conversion here;
        /// DevExpress's Units treat a document unit as 1/300 inch, so the suite returns 300 for one
        /// inch where this gives 1440.
        /// </summary>
        public static float InchesToDocumentsF(float inches) { return inches * 1440f; }
        public static int InchesToDocuments(float inches) { return (int)Math.Round(inches * 1440f); }
        public static float DocumentsToInchesF(float documents) { return documents / 1440f; }
        public static int DocumentsToPixels(int documents, float dpi) { return (int)Math.Round(documents * dpi / 1440f); }
        public static int PixelsToDocuments(int pixels, float dpi) { return (int)Math.Round(pixels * 1440f / dpi); }
    }

    public static class OfficeDataFormats
    {
        public static readonly string Rtf = DataFormats.Rtf;
        public static readonly string UnicodeText = DataFormats.UnicodeText;
        public static readonly string Html = DataFormats.Html;
        public static readonly string Text = DataFormats.Text;
    }
}

namespace DevExpress.Office.Commands.Internal
{
    public abstract class PasteSource
    {
        public abstract object GetData(string format);
        public abstract bool ContainsData(string format);
    }

    public class ClipboardPasteSource : PasteSource
    {
        public override object GetData(string format) { return Clipboard.GetData(format); }
        public override bool ContainsData(string format) { return Clipboard.ContainsData(format); }
    }
}

namespace DevExpress.XtraRichEdit.Export
{
    public class RtfDocumentExporterOptions
    {
        public DevExpress.XtraRichEdit.Export.Rtf.RtfNumberingListExportFormat ListExportFormat { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.Export.Rtf
{
    public enum RtfNumberingListExportFormat { RtfFormat, PlainTextFormat }
}

namespace DevExpress.XtraRichEdit.API.Native.Implementation
{
    public class NativeTable : DevExpress.XtraRichEdit.API.Native.Table
    {
        public DevExpress.XtraRichEdit.API.Native.SubDocument Document { get; set; }
        public bool IsValid { get { return Document != null; } }
    }
}

namespace DevExpress.XtraRichEdit.API.Layout
{
    public enum LayoutLevel { Page, PageArea, Column, Row, Box }

    /// <summary>Walks the layout elements of a range; the stand-in's layout has one page and one row per paragraph.</summary>
    public class LayoutIterator
    {
        private readonly List<RangedLayoutElementBase> rows = new List<RangedLayoutElementBase>();
        private int index = -1;

        public LayoutIterator(DocumentLayout layout, DevExpress.XtraRichEdit.API.Native.DocumentRange range)
        {
            LayoutPage page = layout.GetPage(0);
            Range = range;
            if (page != null)
            {
                rows.Add(page);
            }
        }

        public DevExpress.XtraRichEdit.API.Native.DocumentRange Range { get; }
        public RangedLayoutElementBase Current { get { return index >= 0 && index < rows.Count ? rows[index] : null; } }
        /// <summary>
        /// This stub ignores the level, holds at most the first page and visits it once, unlike
        /// DevExpress's LayoutIterator, which steps through the layout elements of the range at the
        /// requested level.
        /// </summary>
        public bool MoveNext(LayoutLevel level) { return ++index < rows.Count; }
        public bool MoveNext() { return MoveNext(LayoutLevel.Box); }
    }
}

namespace DevExpress.XtraBars.Commands
{
    /// <summary>A bar button that runs one command of a control.</summary>
    public class ControlCommandBarButtonItem<TControl, TCommandId> : BarButtonItem where TControl : class where TCommandId : struct
    {
        public TControl Control { get; set; }
        public virtual TCommandId CommandId { get; set; }
        public TCommandId GetCommandId() { return CommandId; }
    }
}
