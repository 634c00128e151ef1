namespace Brivitro.App.Documentation
{
    /// <summary>
    /// Parts of an export that are not object types: the documentation itself and its database
    /// and host names.
    /// </summary>
    public static class CustomExcludedTypeEnum
    {
        public enum CustomExcludedType
        {
            Documentation,
            DatabaseName,
            HostName
        }
    }
}
