/*
 * Translates between MSAL's AzureCloudInstance values and two string forms: upper-case storage
 * keys and human-readable display labels. StringToType parses a key into a nullable instance and
 * returns null for anything unrecognised. The OrDefault variants replace that null with Azure
 * Public. TypeToString and TypeToStringForDisplay map back, returning null for null input or for
 * any value outside the four handled instances.
 */
using Microsoft.Identity.Client;

namespace Brivitro.App.Enums
{
    public static class CloudInstanceEnum
    {
        /// <summary>
        /// Storage keys, matched exactly and case-sensitively by StringToType and produced by
        /// TypeToString.
        /// </summary>
        private const string AZURE_PUBLIC = "AZURE_PUBLIC";
        private const string AZURE_CHINA = "AZURE_CHINA";
        private const string AZURE_GERMANY = "AZURE_GERMANY";
        private const string AZURE_US_GOVERNMENT = "AZURE_US_GOVERNMENT";
        /// <summary>
        /// Labels for showing an instance to the user; StringToType does not accept them.
        /// </summary>
        private const string AZURE_PUBLIC_DISPLAY_STRING = "Azure Public";
        private const string AZURE_CHINA_DISPLAY_STRING = "Azure China";
        private const string AZURE_GERMANY_DISPLAY_STRING = "Azure Germany";
        private const string AZURE_US_GOVERNMENT_DISPLAY_STRING = "Azure US Government";

        public static AzureCloudInstance DefaultCloudInstance { get { return AzureCloudInstance.AzurePublic; } }
        public static string DefaultCloudInstanceString { get { return TypeToString(DefaultCloudInstance); } }


        /// <summary>
        /// Never returns null: an unknown, null or differently cased string yields Azure Public.
        /// </summary>
        public static AzureCloudInstance StringToTypeOrDefault(string cloudInstance)
        {
            var instance = StringToType(cloudInstance);
            return instance ?? DefaultCloudInstance;
        }

        /// <summary>
        /// Normalises a stored string: a valid key comes back unchanged and anything else becomes
        /// "AZURE_PUBLIC"; for example "azure_china" returns "AZURE_PUBLIC" because matching is
        /// case-sensitive.
        /// </summary>
        public static string StringParsedOrDefault(string cloudInstance)
        {
            var instance = StringToType(cloudInstance);
            return TypeToString(instance ?? DefaultCloudInstance);
        }

        public static AzureCloudInstance? StringToType(string cloudInstance)
        {
            // A null string matches no case, so it reaches default and returns null.
            switch (cloudInstance)
            {
                case AZURE_PUBLIC:
                    return AzureCloudInstance.AzurePublic;
                case AZURE_CHINA:
                    return AzureCloudInstance.AzureChina;
                case AZURE_GERMANY:
                    return AzureCloudInstance.AzureGermany;
                case AZURE_US_GOVERNMENT:
                    return AzureCloudInstance.AzureUsGovernment;
                default:
                    return null;
            }
        }

        public static string TypeToString(AzureCloudInstance? cloudInstance)
        {
            if (!cloudInstance.HasValue)
            {
                return null;
            }

            switch (cloudInstance.GetValueOrDefault())
            {
                case AzureCloudInstance.AzurePublic:
                    return AZURE_PUBLIC;
                case AzureCloudInstance.AzureChina:
                    return AZURE_CHINA;
                case AzureCloudInstance.AzureGermany:
                    return AZURE_GERMANY;
                case AzureCloudInstance.AzureUsGovernment:
                    return AZURE_US_GOVERNMENT;
            }

            return null;
        }

        public static string TypeToStringForDisplay(AzureCloudInstance? cloudInstance)
        {
            if (!cloudInstance.HasValue)
            {
                return null;
            }

            switch (cloudInstance.GetValueOrDefault())
            {
                case AzureCloudInstance.AzurePublic:
                    return AZURE_PUBLIC_DISPLAY_STRING;
                case AzureCloudInstance.AzureChina:
                    return AZURE_CHINA_DISPLAY_STRING;
                case AzureCloudInstance.AzureGermany:
                    return AZURE_GERMANY_DISPLAY_STRING;
                case AzureCloudInstance.AzureUsGovernment:
                    return AZURE_US_GOVERNMENT_DISPLAY_STRING;
            }

            return null;
        }
    }
}
