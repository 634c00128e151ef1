/*
 * Turns Purview service type strings into value and display-name pairs for selection lists.
 */
using System.Collections.Generic;
using System.Globalization;
using Brivitro.App.Data.AzureSynapsePipelines.Models;

namespace Brivitro.App.Helpers.Catalogs.Purview;

public static class PurviewServiceTypeHelper
{
    public static List<Value> GetNameValuePair(List<string> serviceTypeValues)
    {
        var values = new List<Value>();

        foreach (var type in serviceTypeValues)
        {
            // Blank entries are skipped.
            if (string.IsNullOrWhiteSpace(type)) continue;

            values.Add(new Value(type, GetDisplayName(type)));
        }

        return values;
    }

    public static string GetDisplayName(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }

        var sentence = value.Replace("_", " ");
        // Example: "AZURE_SQL_DATABASE" becomes "azure sql database" and then "Azure Sql
        // Database". Lowercasing first matters because ToTitleCase leaves all-uppercase words
        // unchanged.
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(sentence.ToLower());
    }
}
