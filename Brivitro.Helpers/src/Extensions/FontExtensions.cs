/*
 * Creates new Font objects from an existing one with style flags added or cleared, leaving the
 * source font unchanged; each call returns a separate Font for the caller to dispose.
 */
using System.Drawing;

namespace Brivitro.Helpers.Extensions
{
    public static class FontExtensions
    {
        public static Font AppendFontStyle(this Font font, FontStyle styleToAppend)
        {
            Font newFont = new Font(font, font.Style | styleToAppend);
            return newFont;
        }

        public static Font RemoveFontStyle(this Font font, FontStyle styleToAppend)
        {
            // Clears only the given flags: Bold|Italic with Bold removed gives Italic.
            FontStyle styleToRemain = font.Style & ~styleToAppend;

            Font newFont = new Font(font, styleToRemain);
            return newFont;
        }
    }
}
