namespace Brivitro.Model.Data.History
{
    public class ObjectWithTitleAndHtmlDescriptionHistory
    {
    }
}
