namespace Brivitro.Model.Data.History
{
    /// <summary>
    /// Plain holder of an object's id, title, description and the description's plain-text form.
    /// </summary>
    public class ObjectWithTitleAndHtmlDescriptionHistory
    {
        public int ObjectId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
    }
}
