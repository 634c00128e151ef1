using System;

namespace Brivitro.Import.Helpers.CloudStorage.AzureStorage;

/// <summary>
/// Sign-in methods of an Azure Storage source; the stored value is the member name.
/// </summary>
public static class AzureStorageAuthentication
{
    public enum AzureStorageAuthenticationEnum
    {
        AccessKey,
        PublicContainer,
        ConnectionString,
        SharedAccessSignatureURL,
        SharedAccessSignatureDirectory,
        AzureADInteractive,
        SharedAccessSignatureAccount
    }

    public static string ToString(AzureStorageAuthenticationEnum? authentication)
    {
        return authentication?.ToString();
    }

    /// <summary>
    /// The member whose name matches, ignoring case; null for an empty or unknown value.
    /// </summary>
    public static AzureStorageAuthenticationEnum? FromString(string authentication)
    {
        return Enum.TryParse(authentication, true, out AzureStorageAuthenticationEnum result) && Enum.IsDefined(result)
            ? result
            : null;
    }
}
