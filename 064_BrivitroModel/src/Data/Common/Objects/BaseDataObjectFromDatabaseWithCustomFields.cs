namespace Brivitro.Model.Data.Common.Objects
{
    public class BaseDataObjectFromDatabaseWithCustomFields
    {
    }
}
