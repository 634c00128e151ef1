namespace Brivitro.App.Tools
{
    /// <summary>
    /// Base of the bulk-paste helpers: Template is the tab-separated header row that tells the user
    /// the order of the columns to paste.
    /// </summary>
    public class BulkHelper
    {
        public string Template { get; set; }

        public BulkHelper()
        {
            Template = string.Empty;
        }
    }
}
