namespace Brivitro.Shared.Helpers
{
    /// <summary>
    /// Pieces of the control suite's HTML-like caption markup.
    /// </summary>
    public static class HtmlHelper
    {
        /// <summary>
        /// The colour of links in captions.
        /// </summary>
        public const string LinkColor = "#1E6FD9";

        /// <summary>
        /// The text as a clickable link (it raises the item's HyperlinkClick), painted in the link colour.
        /// </summary>
        public static string GetColoredHref(string text, string color = LinkColor)
        {
            return $"<color={color}><href>{text}</href></color>";
        }
    }
}
