using Brivitro.Model.Data.OtherObjects;
using System.Drawing;

namespace Brivitro.App.MenuTree
{
    /// <summary>
    /// The fonts a hyperlink cell is drawn with: underlined while the mouse is over the link,
    /// plain otherwise. The model type holds no drawing types, so they are added here.
    /// </summary>
    public static class NodeForHyperLinkEditFonts
    {
        extension(NodeForHyperLinkEdit)
        {
            public static Font FontWhenHovered(Font font)
            {
                return font.Underline ? font : new Font(font, font.Style | FontStyle.Underline);
            }

            public static Font FontWhenNotHovered(Font font)
            {
                return font.Underline ? new Font(font, font.Style & ~FontStyle.Underline) : font;
            }
        }
    }
}
