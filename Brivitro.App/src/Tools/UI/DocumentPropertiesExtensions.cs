/*
 * Inverts the colors of rich-edit character and paragraph formatting by applying
 * ColorExtensions.Invert to each color property, so alpha is kept. InvertColors covers highlight,
 * background, text and underline colors; InvertTextColors covers only the paragraph background.
 */
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export.Rtf;

namespace Brivitro.App.Tools.UI;

public static class DocumentPropertiesExtensions
{
    public static void InvertColors(this CharacterPropertiesBase properties)
    {
        properties.HighlightColor = properties.HighlightColor.Invert();
        properties.BackColor = properties.BackColor.Invert();
        properties.ForeColor=properties.ForeColor.Invert();
        properties.UnderlineColor=properties.UnderlineColor.Invert();
    }

    public static void InvertTextColors(this ParagraphProperties properties)
    {
        properties.BackColor = properties.BackColor.Invert();
    }
}
