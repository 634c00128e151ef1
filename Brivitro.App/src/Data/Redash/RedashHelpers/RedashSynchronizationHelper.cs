/*
 * Reads Redash data-source options into connection details and property rows, drops options whose
 * values are only dashes, maps a data-source type to a SQL dialect, and builds ids and display
 * names for visualizations and widgets. Connection lookup takes two steps: GetDbHostPairs lists
 * every database/host combination, then GetConnectionDetailsFromOptions tries them in that order.
 */
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.RedashConnector.Models;
using Newtonsoft.Json.Linq;
using Parsers.Domain;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.Data.Redash.RedashHelpers;

internal static class RedashSynchronizationHelper
{
    /// <summary>
    /// Returns the text between the first and second colon: "a:b:c" gives "b", "a:b" gives "b",
    /// "a:" gives "", and a string with no colon gives "".
    /// </summary>
    public static string GetMiddleSubstring(string inputString)
    {
        int firstColonIndex = inputString.IndexOf(':');
        if (firstColonIndex == -1)
        {
            return "";
        }

        return inputString.Substring(firstColonIndex + 1).Split(':')[0];
    }

    public static void DeleteEmptyProperties(LinkedSource dataSource)
    {
        if (dataSource == null)
        {
            return;
        }

        //Remove Empty Options ("---")
        if (dataSource.Options != null)
        {
            // Keys are collected first and removed in a second loop, so the options are not
            // changed while they are being enumerated.
            List<string> keysToRemove = new List<string>();
            foreach (var pair in dataSource.Options)
            {
                // Except treats the string as characters, so a value is dropped when it is empty
                // or made only of '-': "---" goes, "-a-" stays.
                if (!pair.Value.ToString().Except("-").Any())
                {
                    keysToRemove.Add(pair.Key);
                }
            }
            foreach (string x in keysToRemove)
            {
                dataSource.Options.Remove(x);
            }
        }
    }
    public static IList<IConnectionDetailRow> GetPropertiesOfDataSource(JObject Options)
    {
        // Get the list of all proeprties from the JSON
        if (Options != null)
        {
            var properties = ConnectionDetailRowBase.FromJson(Options.ToString()).ToList();
            // Null options give an empty list rather than null.
            return new BindingList<IConnectionDetailRow>(properties);
        }
        else
        {
            return new BindingList<IConnectionDetailRow>();
        }    
    }

    public static SqlLanguage GetSqlLanguage(Query query, ConcurrentBag<LinkedSource> linkedSources)
    {
        // Matches on the data source's Id in string form; with no match the type is null and the
        // result is Unknown.
        return GetSqlLanguage(linkedSources
            .FirstOrDefault(x => x.Id.ToString() == query.DataSourceId)?.Type);
    }

    public static SqlLanguage GetSqlLanguage(string type)
    {
        if (type == null)
            return SqlLanguage.Unknown;

        string lowerType = type?.ToLower();

        // Checks run in order: an exact "sql", then substrings, so "MSSQL_ODBC" gives TransactSql
        // and "postgresql" gives PostgreSql.
        if (lowerType == "sql")
        {
            return SqlLanguage.TransactSql;
        }
        else if (lowerType.Contains("mssql"))
        {
            return SqlLanguage.TransactSql;
        }
        else if (lowerType.Contains("mysql"))
        {
            return SqlLanguage.MySql;
        }
        else if (lowerType.Contains("pg") || lowerType.Contains("postgre"))
        {
            return SqlLanguage.PostgreSql;
        }
        else
        {
            return SqlLanguage.Unknown;
        }
    }
    public static string GetVisualizationExternalId(VisualizationObject visualization)
    {
        // Query 12 with visualization 5 gives "12:5".
        return $"{visualization.QueryId}:{visualization.Id}";
    }
    public static (string, string)[] GetDbHostPairs(string[] dbNames, string[] hosts)
    {
        // Pairs run database-major: [a,b] × [h1,h2] gives (a,h1),(a,h2),(b,h1),(b,h2); an empty
        // input gives an empty array.
        var dbHostPairs = new (string, string)[dbNames.Length * hosts.Length];
        var index = 0;
        foreach (var dbName in dbNames)
        {
            foreach (var host in hosts)
            {
                dbHostPairs[index] = new(dbName, host);
                index++;
            }
        }

        return dbHostPairs;
    }
    public static ConnectionDetails GetConnectionDetailsFromOptions(JObject options, IEnumerable<(string DbName, string Host)> dbHostPairs)
    {
        if (options == null)
        {
            return null;
        }
        // The first pair that yields details wins, so pair order sets priority; null if none
        // match.
        foreach (var dbHostPair in dbHostPairs)
        {
            var dbName = dbHostPair.DbName;
            var host = dbHostPair.Host;
            var connectionDetails = LinkedSourcesHelper.GetConnectionDetailsFromJObject(options, dbName, host);
            if (connectionDetails != null)
            {
                return connectionDetails;
            }
        }

        return null;
    }
    public static string GetWidgetName(VisualizationObject widget)
    {
        // A widget named "table" in any case shows only the query name; others show "Chart -
        // Sales".
        return widget.Name.ToLower() == "table"
            ? widget.QueryName
            : $"{widget.Name} - {widget.QueryName}";
    }
}
