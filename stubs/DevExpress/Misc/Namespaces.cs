// Stand-in for the DevExpress WinForms control suite: the smaller namespaces the program imports, with the types it names.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils.Filtering.Internal
{
    /// <summary>The values checked in a column's filter list.</summary>
    public interface ICollectionValueViewModel<T>
    {
        IEnumerable<T> Values { get; set; }
    }
}

namespace DevExpress.Utils.Filtering { internal static class NamespaceMarker { } }

namespace DevExpress.Utils.Controls
{
    public static class DXCursors
    {
        public static Cursor GetCursor(Cursor cursor) { return cursor; }
    }
}

namespace DevExpress.Utils.Helpers
{
    public enum IconSizeType { Small, Large, ExtraLarge }

    public static class FileSystemHelper
    {
        /// <summary>The file's shell icon: the associated icon drawn at the requested size, or null.</summary>
        public static Image GetImage(string path, IconSizeType sizeType, Size itemSize)
        {
            try
            {
                using (Icon icon = Icon.ExtractAssociatedIcon(path))
                {
                    return icon == null ? null : new Bitmap(icon.ToBitmap(), itemSize.IsEmpty ? new Size(16, 16) : itemSize);
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is System.IO.IOException || ex is UnauthorizedAccessException || ex is NotImplementedException)
            {
                return null;
            }
        }
    }
}

namespace DevExpress.Utils.Html
{
    public class HtmlTemplate
    {
        public HtmlTemplate() { }
        public HtmlTemplate(string template, string styles) { Template = template; Styles = styles; }
        public string Template { get; set; }
        public string Styles { get; set; }
    }

    public class DxHtmlElement
    {
        /// <summary>
        /// This always returns null here, whereas the library returns the element of the rendered
        /// template that has this id.
        /// </summary>
        public DxHtmlElement FindElementById(string id) { return null; }
        public DxHtmlStyle Style { get; } = new DxHtmlStyle();
    }

    public class DxHtmlStyle
    {
        public string BackgroundColor { get; private set; }
        public void SetBackgroundColor(string color) { BackgroundColor = color; }
    }

    public class HtmlTemplateCollection : List<HtmlTemplate>
    {
        public void AddRange(HtmlTemplate[] templates) { base.AddRange(templates); }
    }
}

namespace DevExpress.Utils.Colors
{
    public static class DXSkinColorHelper
    {
        /// <summary>The system colour that stands for the skin colour (the stand-in has no skins).</summary>
        public static Color GetDXSkinColor(DXSkinColor color, UserLookAndFeel lookAndFeel) { return color.DefaultColor; }
    }

    public struct DXSkinColor
    {
        public DXSkinColor(string name, Color defaultColor) { Name = name; DefaultColor = defaultColor; }
        public string Name { get; }
        public Color DefaultColor { get; }
    }

    public static class DXSkinColors
    {
        public static class FillColors
        {
            public static readonly DXSkinColor Primary = new DXSkinColor("Primary", SystemColors.Highlight);
            public static readonly DXSkinColor Success = new DXSkinColor("Success", Color.SeaGreen);
            public static readonly DXSkinColor Warning = new DXSkinColor("Warning", Color.Orange);
            public static readonly DXSkinColor Danger = new DXSkinColor("Danger", Color.Firebrick);
            public static readonly DXSkinColor Question = new DXSkinColor("Question", Color.SteelBlue);
        }

        public static class ForeColors
        {
            public static readonly DXSkinColor WindowText = new DXSkinColor("WindowText", SystemColors.WindowText);
            public static readonly DXSkinColor DisabledText = new DXSkinColor("DisabledText", SystemColors.GrayText);
        }
    }
}

namespace DevExpress.XtraGrid.Scrolling
{
    public class ScrollInfo
    {
        public ScrollBarBase VScroll { get; set; }
        public ScrollBarBase HScroll { get; set; }
        public bool VScrollVisible { get { return VScroll != null && VScroll.Visible; } }
        public bool HScrollVisible { get { return HScroll != null && HScroll.Visible; } }
        public int HScrollSize { get { return HScroll?.Height ?? 0; } }
    }

    public class ScrollBarBase : ScrollBar { }

    public class VCrkScrollBar : VScrollBar { }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum RowVisibleState { Hidden, Visible, Partially }
}

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }

    public class XlsExportOptions
    {
        public TextExportMode TextExportMode { get; set; }
        public bool ShowGridLines { get; set; }
        public string SheetName { get; set; }
    }

    public class XlsxExportOptions : XlsExportOptions { }

    public class XlsExportOptionsEx : XlsExportOptions
    {
        public event DevExpress.Export.CustomizeCellEventHandler CustomizeCell;
        public DevExpress.Export.ExportType ExportType { get; set; }
        protected internal void RaiseCustomizeCell(DevExpress.Export.CustomizeCellEventArgs e) { CustomizeCell?.Invoke(e); }
    }

    public class XlsxExportOptionsEx : XlsxExportOptions
    {
        public event DevExpress.Export.CustomizeCellEventHandler CustomizeCell;
        public DevExpress.Export.ExportType ExportType { get; set; }
        protected internal void RaiseCustomizeCell(DevExpress.Export.CustomizeCellEventArgs e) { CustomizeCell?.Invoke(e); }
    }
}

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }

    public enum SheetAreaType { Header, DataArea, GroupHeader, GroupFooter, TotalFooter }

    public class CustomizeCellEventArgs : EventArgs
    {
        public SheetAreaType AreaType { get; set; }
        public string ColumnFieldName { get; set; }
        public object Value { get; set; }
        public int RowHandle { get; set; }
        public bool Handled { get; set; }
        public XlFormattingObject Formatting { get; set; } = new XlFormattingObject();
    }

    public delegate void CustomizeCellEventHandler(CustomizeCellEventArgs e);

    /// <summary>A column of a data-aware export.</summary>
    public interface IColumn
    {
        string FieldName { get; }
    }

    /// <summary>Cell customization arguments that also carry the exported column and row.</summary>
    public class CustomizeCellEventArgsExtended : CustomizeCellEventArgs
    {
        public IColumn Column { get; set; }
        public object DataSourceRowIndex { get; set; }
    }

    public class XlFormattingObject
    {
        public DevExpress.Export.Xl.XlCellAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
    }
}

namespace DevExpress.Export.Xl
{
    public class XlCellAlignment
    {
        public bool WrapText { get; set; }
    }
}
