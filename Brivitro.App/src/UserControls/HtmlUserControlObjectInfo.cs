namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Names of the object whose description an <see cref="HtmlUserControl"/> edits, kept for the
    /// description's history entries.
    /// </summary>
    public class HtmlUserControlObjectInfo
    {
        public string Title { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }

        public string ObjectType { get; set; }

        public string Subtype { get; set; }
    }
}
