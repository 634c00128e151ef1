using System.Drawing;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// Colours of diagram nodes and sticky notes, stored as HTML colour strings.
    /// </summary>
    public static class NodeColors
    {
        public static readonly Color DefaultColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// Returns DefaultColor when the string is empty or not a colour.
        /// </summary>
        public static Color GetColorFromHtml(string htmlColor)
        {
            if (string.IsNullOrWhiteSpace(htmlColor))
            {
                return DefaultColor;
            }
            try
            {
                return ColorTranslator.FromHtml(htmlColor);
            }
            catch (System.Exception)
            {
                return DefaultColor;
            }
        }
    }
}
