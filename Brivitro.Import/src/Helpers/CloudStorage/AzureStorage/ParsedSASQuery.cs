using System;
using System.Collections.Generic;
using System.Globalization;

namespace Brivitro.Import.Helpers.CloudStorage.AzureStorage;

/// <summary>
/// The fields of a shared access signature query, such as "sv=2022-11-02&amp;se=2025-01-01T00:00:00Z&amp;sig=...".
/// </summary>
public class ParsedSASQuery
{
    private readonly Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Reads a bare SAS token; a leading "?" is allowed.
    /// </summary>
    public ParsedSASQuery(string sasQuery)
    {
        foreach (var part in (sasQuery ?? string.Empty).TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var pair = part.Split('=', 2);
            fields[Uri.UnescapeDataString(pair[0])] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : string.Empty;
        }
    }

    /// <summary>
    /// Reads the SAS token from the query of a SAS URL.
    /// </summary>
    public ParsedSASQuery(Uri sasUri) : this(sasUri.Query)
    {
    }

    /// <summary>
    /// The signed expiry (the "se" field) in local time; null when the token has none or it is
    /// not a valid date.
    /// </summary>
    public DateTime? ExpirationDate =>
        fields.TryGetValue("se", out var value)
        && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var expiry)
            ? expiry.ToLocalTime()
            : null;
}
