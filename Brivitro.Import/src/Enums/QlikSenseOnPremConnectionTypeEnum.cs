/*
 * Converts the three connection types to and from stored codes and display labels; because the
 * aliases share values, each conversion acts on the underlying number, not on the name the caller
 * used.
 */
namespace Brivitro.Import.Enums
{
    public static class QlikSenseOnPremConnectionTypeEnum
    {
        /// <summary>
        /// Values start at 1, so default(ConnectionType) is 0 and matches no member. The program's
        /// names for the same three ways (certificate, username/password, QRS header) stand for the
        /// same values, so they are stored with the same codes.
        /// </summary>
        public enum ConnectionType { Direct = 1, NTLM = 2, ExistingSession = 3, Certificate = Direct, UsernamePassword = NTLM, Qrs = ExistingSession };

        /// <summary>
        /// Matching is exact and case-sensitive, and any other text, including "direct" in lower
        /// case, an empty string or null, falls back to Direct.
        /// </summary>
        public static ConnectionType StringToType(string connectionTypeString)
        {
            switch (connectionTypeString)
            {
                case "DIRECT":
                    return ConnectionType.Direct;
                case "NTLM":
                    return ConnectionType.NTLM;
                case "EXISTING_SESSION":
                    return ConnectionType.ExistingSession;
                default:
                    return ConnectionType.Direct;
            }
        }

        /// <summary>
        /// The switch compares values, so Certificate returns "DIRECT", UsernamePassword "NTLM" and
        /// Qrs "EXISTING_SESSION"; null, or the unset value 0, returns null.
        /// </summary>
        public static string TypeToString(ConnectionType? connectionType)
        {
            if (connectionType == null)
                return null;
            switch (connectionType)
            {
                case ConnectionType.Direct:
                    return "DIRECT";
                case ConnectionType.NTLM:
                    return "NTLM";
                case ConnectionType.ExistingSession:
                    return "EXISTING_SESSION";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Uses the same value-based matching as TypeToString but gives on-screen labels instead of
        /// stored codes, so Certificate also shows as "Direct"; null or 0 gives null.
        /// </summary>
        public static string TypeToStringForDisplay(ConnectionType? connectionType)
        {
            if (connectionType == null)
                return null;
            switch (connectionType)
            {
                case ConnectionType.Direct:
                    return "Direct";
                case ConnectionType.NTLM:
                    return "NTLM";
                case ConnectionType.ExistingSession:
                    return "Existing session";
                default:
                    return null;
            }
        }
    }
}
