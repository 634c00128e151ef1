/*
 * Doubles each ampersand so WinForms shows it literally; null stays null.
 */
namespace Brivitro.App.Tools.UI;
static class Escaping
{
    public static string EscapeTextForUI(this string value)
    {
        return value?.Replace("&", "&&");
    }
}
