namespace Brivitro.Model.Data.OtherObjects
{
    public class SelectWithTitleObject
    {
    }
}
