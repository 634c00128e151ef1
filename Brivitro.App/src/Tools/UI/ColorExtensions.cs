/*
 * Inverts each RGB channel and keeps alpha, e.g. (A 255, R 10, G 200, B 0) becomes (255, 245, 55,
 * 255); null stays null.
 */
using System.Drawing;

namespace Brivitro.App.Tools.UI;
public static class ColorExtensions
{
    public static Color Invert(this Color color)
    {
        return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
    }

    public static Color? Invert(this Color? color)
    {
        if(!color.HasValue)
        {
            return null;
        }
        return color.Value.Invert();
    }
}
