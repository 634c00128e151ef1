namespace Brivitro.Import.Enums
{
    /// <summary>
    /// How an Oracle instance is named in the connection: by its service name or by its SID.
    /// </summary>
    public static class InstanceIdentifierEnum
    {
        public enum InstanceIdentifier { ServiceName, SID };

        /// <summary>
        /// Stored code of the identifier kind: "SERVICE_NAME" or "SID".
        /// </summary>
        public static string TypeToString(InstanceIdentifier instanceIdentifier)
        {
            switch (instanceIdentifier)
            {
                case InstanceIdentifier.SID:
                    return "SID";
                default:
                    return "SERVICE_NAME";
            }
        }
    }
}
