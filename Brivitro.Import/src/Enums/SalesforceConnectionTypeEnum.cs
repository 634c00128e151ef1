namespace Brivitro.Import.Enums
{
    /// <summary>
    /// How Brivitro signs in to Salesforce: with user name, password and a connected app's
    /// consumer key and secret, or interactively in the browser.
    /// </summary>
    public static class SalesforceConnectionTypeEnum
    {
        public enum SalesforceConnectionType { UsernamePassword, Interactive };

        /// <summary>
        /// Stored code of the connection type; null gives null.
        /// </summary>
        public static string TypeToString(SalesforceConnectionType? salesforceConnectionType)
        {
            switch (salesforceConnectionType)
            {
                case SalesforceConnectionType.UsernamePassword:
                    return "USERNAME_PASSWORD";
                case SalesforceConnectionType.Interactive:
                    return "INTERACTIVE";
                default:
                    return null;
            }
        }
    }
}
