/*
 * Identifies one of three text elements: title, subtitle or percentage.
 */
namespace Brivitro.App.Forms.Helpers;

public enum TextPosition
{
    Title,
    Subtitle,
    Percentage
}
