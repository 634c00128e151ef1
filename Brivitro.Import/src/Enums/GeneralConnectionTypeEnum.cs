namespace Brivitro.Import.Enums
{
    /// <summary>
    /// How a source's connection is given: by its separate fields (host, login ...), by a
    /// connection string, or by a file.
    /// </summary>
    public static class GeneralConnectionTypeEnum
    {
        public enum GeneralConnectionType { Standard, ConnectionString, File };

        /// <summary>
        /// Stored code of the connection type; null gives null.
        /// </summary>
        public static string TypeToString(GeneralConnectionType? generalConnectionType)
        {
            switch (generalConnectionType)
            {
                case GeneralConnectionType.Standard:
                    return "STANDARD";
                case GeneralConnectionType.ConnectionString:
                    return "CONNECTION_STRING";
                case GeneralConnectionType.File:
                    return "FILE";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The connection type as a source's parameter value, which is the stored code.
        /// </summary>
        public static string TypeToParamString(GeneralConnectionType generalConnectionType)
        {
            return TypeToString(generalConnectionType);
        }
    }
}
