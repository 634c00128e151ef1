namespace Brivitro.Model.Data.IgnoredObjects
{
    public class IgnoredObjectsExtended
    {
    }
}
